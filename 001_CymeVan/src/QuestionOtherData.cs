namespace CymeVan
{
    // One question or other-details box of a template as the result scans read it (OMR.9.cs, OMR.11.cs).
    public class QuestionOtherData : QuestionData
    {
        public string Answer { get; set; }
        public string OtherDetailsLabel { get; set; }
        public string OtherDetailsMarkType { get; set; }
    }
}
