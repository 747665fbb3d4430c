namespace CymeVan
{
    // One answer block of a template as LoadBlockData reads it (OMR.BlocksAndProcess.cs): its id, label, size and first question.
    public class BlockData
    {
        public string BlockId { get; set; }
        public string LabelName { get; set; }
        public int BlockSize { get; set; }
        public int? QuesNO { get; set; }
    }
}
