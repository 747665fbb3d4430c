namespace CymeVan
{
    
    
    /// <summary>
    /// Summary description for ExamWiseResult.
    /// </summary>
    public class ExamWiseResult : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        
        public ExamWiseResult()
        {
        }
        
        public override string ResourceName
        {
            get
            {
                return "ExamWiseResult.rpt";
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
                return "CymeVan.ExamWiseResult.rpt";
            }
            set
            {
            }
        }
    }
}
