using System.Collections.Generic;

namespace CymeVan
{
    /// <summary>
    /// One ribbon tab and the panels under it. Rights rows are stored as "FormName - Submenu";
    /// a tab with no submenus is stored under its own name.
    /// </summary>
    public class FormWithSubmenus
    {
        public string FormName { get; set; }
        public List<string> SubmenuNames { get; set; }
    }

    /// <summary>
    /// The screens that carry rights, in the ribbon's order (MainForm.Designer.cs), named as
    /// MainForm_Load and the forms' RightsFormName check them.
    /// </summary>
    public class FormNames
    {
        public List<FormWithSubmenus> GetFormsWithSubmenus()
        {
            return new List<FormWithSubmenus>
            {
                new FormWithSubmenus { FormName = "Master Entry", SubmenuNames = new List<string> { "Demography", "Institute", "User", "Candidate" } },
                new FormWithSubmenus { FormName = "Exam", SubmenuNames = new List<string> { "Exams", "Answer Key", "Question Bank" } },
                new FormWithSubmenus { FormName = "Template Setting", SubmenuNames = new List<string>() },
                new FormWithSubmenus { FormName = "Scanning", SubmenuNames = new List<string>() },
                new FormWithSubmenus { FormName = "Result", SubmenuNames = new List<string>() },
                new FormWithSubmenus { FormName = "Reports", SubmenuNames = new List<string> { "Institute", "Candidates", "Exams", "Results", "Question Paper" } },
                new FormWithSubmenus { FormName = "System Setting", SubmenuNames = new List<string> { "Organization", "Activity Log", "Database" } },
            };
        }
    }
}
