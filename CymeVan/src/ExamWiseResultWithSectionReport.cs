namespace CymeVan
{
    
    
    /// <summary>
    /// Summary description for ExamWiseResultWithSectionReport.
    /// </summary>
    public class ExamWiseResultWithSectionReport : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        
        public ExamWiseResultWithSectionReport()
        {
        }
        
        public override string ResourceName
        {
            get
            {
                return "ExamWiseResultWithSectionReport.rpt";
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
                return "CymeVan.ExamWiseResultWithSectionReport.rpt";
            }
            set
            {
            }
        }
    }
}
