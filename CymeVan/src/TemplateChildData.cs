namespace CymeVan
{
    // One Template_Child row as text, copied onto a new template (OMR.TemplateFromSheet.cs, TemplateSetting.CreateUpdateTemplate.cs).
    public class TemplateChildData
    {
        public string Ques_No { get; set; }
        public string Block { get; set; }
        public string BlockId { get; set; }
        public string Other_Details_Label { get; set; }
        public string X { get; set; }
        public string Y { get; set; }
        public string Height { get; set; }
        public string Width { get; set; }
        public string Capture_Roll_No { get; set; }
        public string Subject_Code { get; set; }
        public string Paper_Type { get; set; }
        public string OMR_Barcode { get; set; }
        public string Mobile_Number { get; set; }
        public string Other1 { get; set; }
        public string Other2 { get; set; }
        public string Other3 { get; set; }
        public string Other4 { get; set; }
        public string RectangleId { get; set; }
        public string ExamId { get; set; }
        public string OrganizationId { get; set; }
    }
}
