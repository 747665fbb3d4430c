namespace CymeVan
{
    
    
    /// <summary>
    /// Summary description for ExamWiseResultDetailsReport1.
    /// </summary>
    public class ExamWiseResultDetailsReport1 : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        
        public ExamWiseResultDetailsReport1()
        {
        }
        
        public override string ResourceName
        {
            get
            {
                return "ExamWiseResultDetailsReport1.rpt";
            }
            set
            {
            }
        }
        
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        
        public override string FullResourceName
        {
            get
            {
                return "CymeVan.ExamWiseResultDetailsReport1.rpt";
            }
            set
            {
            }
        }
    }
}
