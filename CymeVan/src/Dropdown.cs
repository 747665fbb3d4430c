/*
 * Keeps the ExamMaster passed to the constructor in a private field.
 */
namespace CymeVan
{
    internal class Dropdown
    {
        private ExamMaster examMaster;

        public Dropdown(ExamMaster examMaster)
        {
            this.examMaster = examMaster;
        }
    }
}
