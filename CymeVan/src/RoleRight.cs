namespace CymeVan
{
    /// <summary>
    /// One RoleRight_Master row for the logged-in user: a form name and its four rights.
    /// </summary>
    public class RoleRight
    {
        public string FormName { get; }
        public bool ViewRight { get; }
        public bool CreateRight { get; }
        public bool UpdateRight { get; }
        public bool DeleteRight { get; }

        public RoleRight(string formName, bool viewRight, bool createRight, bool updateRight, bool deleteRight)
        {
            FormName = formName;
            ViewRight = viewRight;
            CreateRight = createRight;
            UpdateRight = updateRight;
            DeleteRight = deleteRight;
        }

        public bool HasNoRights()
        {
            return !ViewRight && !CreateRight && !UpdateRight && !DeleteRight;
        }
    }
}
