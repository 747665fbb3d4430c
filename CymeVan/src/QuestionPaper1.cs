namespace CymeVan
{
    
    
    /// <summary>
    /// Summary description for QuestionPaper1.
    /// </summary>
    public class QuestionPaper1 : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        
        public QuestionPaper1()
        {
        }
        
        public override string ResourceName
        {
            get
            {
                return "QuestionPaper1.rpt";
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
                return "CymeVan.QuestionPaper1.rpt";
            }
            set
            {
            }
        }
    }
}
