namespace CymeVan
{
    
    
    /// <summary>
    /// Summary description for QuestionPaper.
    /// </summary>
    public class QuestionPaper : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        
        public QuestionPaper()
        {
        }
        
        public override string ResourceName
        {
            get
            {
                return "QuestionPaper.rpt";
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
                return "CymeVan.QuestionPaper.rpt";
            }
            set
            {
            }
        }
    }
}
