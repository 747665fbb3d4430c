namespace CymeVan
{
    
    
    /// <summary>
    /// Summary description for ExamWiseRankingReport.
    /// </summary>
    public class ExamWiseRankingReport : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        
        public ExamWiseRankingReport()
        {
        }
        
        public override string ResourceName
        {
            get
            {
                return "ExamWiseRankingReport.rpt";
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
                return "CymeVan.ExamWiseRankingReport.rpt";
            }
            set
            {
            }
        }
    }
}
