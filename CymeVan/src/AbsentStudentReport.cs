namespace CymeVan
{
    
    
    /// <summary>
    /// Summary description for AbsentStudentReport.
    /// </summary>
    public class AbsentStudentReport : global::CrystalDecisions.CrystalReports.Engine.ReportClass
    {
        
        public AbsentStudentReport()
        {
        }
        
        public override string ResourceName
        {
            get
            {
                return "AbsentStudentReport.rpt";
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
                return "CymeVan.AbsentStudentReport.rpt";
            }
            set
            {
            }
        }
    }
}
