namespace CymeVan
{
    // One question box of a template as the answer-key scan reads it (OMR.AnswerKeyScan.cs).
    public class QuestionData
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int OptionPerQue { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int QuestionNumber { get; set; }
        public string OptionMarkType { get; set; }
        public string BlockId { get; set; }
        public string AnswerBlockSize { get; set; }
    }
}
