namespace CymeVan
{
    public partial class Help
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Help));
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            ClientSize = new System.Drawing.Size(1008, 641);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = Help.FormName;
            Text = Help.FormName;
            ResumeLayout(false);

        }
    }
}
