namespace CymeVan
{
    // One Template_Child box as the template CSV export reads it (TemplateSetting.OtherDetailsCropAndCsv.cs, TemplateSetting.Designer.cs).
    public class TemplateChild
    {
        public int Ques_No { get; set; }
        public string Other_details_Label { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
    }
}
