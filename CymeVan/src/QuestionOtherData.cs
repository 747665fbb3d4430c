namespace CymeVan
{
    // One question or other-details box of a template as the result scans read it (OMR.ResultScan.cs, OMR.FolderScanAndModes.cs).
    public class QuestionOtherData : QuestionData
    {
        public string Answer { get; set; }
        public string OtherDetailsLabel { get; set; }
        public string OtherDetailsMarkType { get; set; }
    }
}
