/*
 * Backs a Windows Forms screen that reads exam details from the database, loads a template image
 * from disk and shows a cropped part of it in a picture box. Opening the form attaches the paint
 * handler, fills the exam list and runs a licence check in the background that deactivates the
 * licence and exits the application if the check fails. Choosing an exam runs parameterised
 * queries on one shared connection, which DbConnecton replaces whenever it is missing, closed or
 * broken. Typing crop coordinates re-crops the loaded bitmap, and SetBigImage decides which
 * displayed bitmap may be disposed. Errors are written to an ErrorDetails table by LogError, which
 * never throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class TemplateSetting : Form
    {
        public Rectangle r;
        public Rectangle loadr;
        private List<Rectangle> rectanglelist;
        private List<Rectangle> rectanglelistOther;
        private List<Rectangle> loadrectangles;
        private List<Rectangle> rectangles;
        private Rectangle currentRectangle;
        private Point startPoint;
        private bool isDrawing;
        private bool modify;
        private Rectangle selected_draged_rectangles;
        private Rectangle selected_Load_rectangles;
        private DataGridView clickdgvfind;
        public string FetchClicked = "";
        public string FetchClicked1 = "";
        private Point lastMousePosition = Point.Empty;
        private Rectangle selectedRectangle = Rectangle.Empty;
        /// <summary>
        /// Static, so every instance of this form shares one list; the constructor creates it only
        /// once and then points rectanglelist at that same object, so rectangles added through one
        /// instance are still seen by later instances.
        /// </summary>
        private static List<Rectangle> globalRectangleList;
        private int selectedRowIndex1 = -1;
        private DataGridView clickdgvfind1 = new DataGridView();
        private readonly LicenceActivationForm license = new LicenceActivationForm();
        private RoleRightManager roleRightManager = new RoleRightManager();
        private ActivityLogger _activityLogger;
        private string ipAddress;
        private DatabaseConnectionManager _dbManager;
        private DbConnection connection;
        private bool disposed = false;
        /// <summary>
        /// These three values are copied from Login's static fields when the form is built, so a
        /// later change on Login is not seen by an already open form.
        /// </summary>
        private string UserIDLogin = Login.userid;
        private int OrgId = Login.OrgId;
        private string LogUserId = Login.userid;
        private LicenseAPI licenseApi = new LicenseAPI();
        private const string FormName = "TemplateSetting";
        private int notVerifiedTempCount = 0;

        /// <summary>
        /// Source bitmap that every crop is cut from; SetBigImage never disposes it, even when it
        /// is the image being replaced.
        /// </summary>
        private Bitmap originalImage;
        private Point previousMousePosition;
        private Rectangle drawingRectangle;
        private bool isDrawingRectangle;
        /// <summary>
        /// Like originalImage, this bitmap is excluded from disposal in SetBigImage.
        /// </summary>
        private Bitmap originalImage1;
        private bool isDraggingRectangle = false;
        private bool isDraggingTopLeft = false;
        private bool isDraggingTopRight = false;
        private bool isDraggingBottomLeft = false;
        private bool isDraggingBottomRight = false;
        private bool isDraggingLeft = false;
        private bool isDraggingRight = false;
        private bool isDraggingTop = false;
        private bool isDraggingBottom = false;
        private bool ishighlightedRectangle = false;
        private bool isDraggingHighlightRec = false;
        private bool isDragging = false;
        private bool isResizing2 = false;
        private bool isResizingHighlight = false;
        private string RightsFormName = "Template Setting";
        private int clickedRowIndexImgInfo = -1;
        private int clickedRowIndexOtherDetails = -1;
        private int clickEditColumnImgInfo = -1;
        private Rectangle selectedRowRectangle = Rectangle.Empty;
        private int clickEditColumnOther = -1;
        private Rectangle highlightedRectangle = Rectangle.Empty;

        private IContainer components = null;
        private GroupBox grbxmain;
        private GroupBox grbxExmInfo;
        private Label label2;
        private Label label1;
        private TextBox txtnoOfQue;
        private Label label3;
        private TextBox txtTotalMark;
        private TextBox txtoption;
        private Label label4;
        private TextBox txtsection;
        private Label label17;
        private ComboBox ddlexamName;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Label label10;
        private Button button1;
        private TextBox txtfileupload;
        private OpenFileDialog openFileDialog1;
        private GroupBox grbximg;
        private PictureBox bigimg;
        private ToolTip toolTip1;
        private TextBox txtblock;
        private Label label5;
        private TextBox txtoptblock;
        private Label label6;
        private Label label7;
        private Panel newpanel;
        private GroupBox grbxGenTemplate;
        private TextBox txtnoofblock;
        private Label label11;
        private TextBox txtnewTemplateName;
        private Label label12;
        private Label label8;
        private TextBox txtnewoptblock;
        private Label label13;
        private Button btnCreateNew;
        private Button btnclear;
        private Button btnmodify;
        private TextBox txtexamname;
        private ComboBox ddltemplate;
        private Button btnupdate;
        private Button btncancelmodify;
        private Button btndeleteTemp;
        private TextBox txtwidth;
        private Label label14;
        private TextBox txtheight;
        private Label label9;
        private Panel imagepanel;
        private Button btnaddbox;
        private Button btndeletebox;
        private Button btnFINALSAVE;
        private Button insrtTemplate;
        private Button btnRef;
        private Label label15;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private DataGridView grdimageinfo;
        private TabPage tabPage2;
        private DataGridView grdOtherDetails;
        private TextBox txttempnameup;
        private GroupBox GrpBoxBoundingBox;
        private Button BtnModifyExam;
        private Panel panel1;
        private NumericUpDown ConfidenceLevelNumUpDown;
        private Label label16;
        private NumericUpDown UpConfidenceLevelNumUpDown;
        private Label label18;
        private GroupBox GrpCropMark;
        private TextBox txtY;
        private Label label28;
        private TextBox txtX;
        private Label label29;
        private GroupBox GrpCropMark1;
        private TextBox txtY1;
        private Label label19;
        private TextBox txtX1;
        private Label label20;
        private Label label26;
        private Label label25;
        private Label label24;
        private Label label34;
        private Label label22;
        private Label label21;
        private Label label31;
        private Label label30;
        private Label label27;
        private Label label32;
        private Label label33;
        private DataGridViewTextBoxColumn SrNo;
        private DataGridViewTextBoxColumn Section;
        private DataGridViewTextBoxColumn BlockId;
        private DataGridViewTextBoxColumn clmx;
        private DataGridViewTextBoxColumn clmy;
        private TextBox txtAnsBlockSize;
        private Label label47;
        private Button btnExport;
        private Button btnImport;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel2;
        private Panel panel3;
        private BackgroundWorker backgroundWorker1;
        private Label lblStatus;
        private ProgressBar progressBar1;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label23;
        private TableLayoutPanel tableLayoutPanel3;
        private ProgressBar progressBar2;
        private BackgroundWorker backgroundWorker2;
        private Label lblNotVerifiedTempCount;
        private Button btnNotVerifiedTemp;

        /// <summary>
        /// Wires up the grids and image events and resets all drawing state; the grid columns are
        /// added in a fixed order that later code relies on by index.
        /// </summary>
        public TemplateSetting()
        {
            InitializeComponent();
            _activityLogger = new ActivityLogger();
            ipAddress = _activityLogger.GetLocalIPAddress();
            _dbManager = new DatabaseConnectionManager();
            // The connection is fetched once here and then reused, with DbConnecton replacing it
            // when it is null, closed or broken.
            connection = _dbManager.GetDatabaseConnection();
            SetDataGridViewStyle(grdimageinfo);
            SetDataGridViewStyle(grdOtherDetails);

            // Initialize the rectangle list if it hasn't been already
            if (globalRectangleList == null)
            {
                globalRectangleList = new List<Rectangle>();
            }
            // Columns end up as 0 "Fetch Details", 1 check box, 2 X, 3 Y and 4 the edit button, so
            // the DataPropertyName lines below depend on this exact order of additions.
            grdOtherDetails.Columns.Add("1", "Fetch Details");
            DataGridViewCheckBoxColumn chk = new DataGridViewCheckBoxColumn();
            chk.Name = "CheckBox";
            chk.HeaderText = "CheckBox";
            // The check box stores the strings "0" and "1" rather than booleans, so code reading
            // this cell must compare strings.
            chk.FalseValue = "0";
            chk.TrueValue = "1";
            grdOtherDetails.Columns.Add(chk);

            grdOtherDetails.AllowUserToAddRows = false;


            grdOtherDetails.Columns.Add("2", "X");
            grdOtherDetails.Columns.Add("3", "Y");

            // Set the DataPropertyName for the columns (if needed)
            grdOtherDetails.Columns[2].DataPropertyName = "X";
            grdOtherDetails.Columns[3].DataPropertyName = "Y";
            // Add the edit button column
            DataGridViewButtonColumn editButtonColumn = grdOtherDetails.Columns["EditButtonColumn"] as DataGridViewButtonColumn;
            // The edit column is added only if no column named "EditButtonColumn" exists yet, so
            // running this code again does not create a second edit column.
            if (editButtonColumn == null)
            {
                editButtonColumn = new DataGridViewButtonColumn
                {
                    HeaderText = "EDIT",
                    Name = "EditButtonColumn",
                    Text = "Edit",
                    UseColumnTextForButtonValue = true,
                    DefaultCellStyle = { Font = new System.Drawing.Font(grdOtherDetails.Font, FontStyle.Bold) }

                };
                // Inserted at position 4, directly after the X and Y columns, rather than
                // appended.
                grdOtherDetails.Columns.Insert(4, editButtonColumn);
            }

            // Enable double buffering to reduce flicker
            this.DoubleBuffered = true;

            // Set the SelectionMode property to FullRowSelect
            grdimageinfo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            bigimg.MouseMove += bigimg_MouseMove;

            // Subscribe to the CellMouseClick event in the constructor
            grdimageinfo.CellMouseClick += new DataGridViewCellMouseEventHandler(grdimageinfo_CellMouseClick);
            grdOtherDetails.CellMouseClick += new DataGridViewCellMouseEventHandler(grdOtherDetails_CellMouseClick);
            // Gives the picture box mouse capture right away, so it keeps receiving mouse events
            // while the pointer is outside its bounds.
            bigimg.Capture = true;

            // Initialize the collections
            rectangles = new List<Rectangle>();
            loadrectangles = new List<Rectangle>();
            currentRectangle = Rectangle.Empty;
            selectedRectangle = Rectangle.Empty;
            selected_draged_rectangles = Rectangle.Empty;
            highlightedRectangle = Rectangle.Empty;
            // An alias, not a copy: changes made through rectanglelist change the shared static
            // list.
            rectanglelist = globalRectangleList;
            rectanglelistOther = new List<Rectangle>();
            r = Rectangle.Empty;
            loadr = Rectangle.Empty;
            startPoint = Point.Empty;
            isDrawing = false;
            modify = false;
        }

        /// <summary>
        /// Closes the connection if it is open and then disposes it; the disposed flag is set in
        /// finally, so a second call does nothing, even if closing failed the first time.
        /// </summary>
        public void DisposeResources()
        {
            if (!disposed)
            {
                try
                {
                    // Dispose of the managed database connection
                    if (connection != null)
                    {
                        if (connection.State == ConnectionState.Open)
                        {
                            connection.Close();
                        }
                        connection.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    string method = MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    // Reporting the error goes through LogError, which calls DbConnecton and can
                    // therefore fetch a new connection after this one was disposed.
                    LogError("Error while disposing resources:: " + ex, method, FormName, lineNumber);
                }
                finally
                {
                    disposed = true;
                }
            }
        }

        /// <summary>
        /// Applies the same fonts, centred alignment, 30-pixel rows and both scroll bars to a grid;
        /// it is called for both grids in the constructor.
        /// </summary>
        private void SetDataGridViewStyle(DataGridView dataGridView)
        {
            // Set default header cell style
            dataGridView.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Bold);
            dataGridView.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Set default cell style
            dataGridView.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9, System.Drawing.FontStyle.Regular);
            dataGridView.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Optionally set row height
            dataGridView.RowTemplate.Height = 30; // Adjust as needed
            dataGridView.ScrollBars = ScrollBars.Both;
        }

        /// <summary>
        /// StackTrace(1, true) skips this method's own frame, so frame 0 is the caller;
        /// GetFileLineNumber returns 0 when no debug symbols are available, so logged line numbers
        /// can be 0.
        /// </summary>
        private int GetCurrentLineNumber()
        {
            StackTrace stackTrace = new StackTrace(1, true);
            StackFrame frame = stackTrace.GetFrame(0);
            return frame.GetFileLineNumber();
        }

        /// <summary>
        /// Creates a provider-neutral parameter for the command; a null value is sent as
        /// DBNull.Value, so a missing value becomes SQL NULL instead of causing an error.
        /// </summary>
        private void AddParameter(DbCommand command, string parameterName, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = parameterName;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Inserts one row into ErrorDetails with the current local time, a fixed severity of 16
        /// and state of 1, and this machine's IP; any failure is only written to the console, so a
        /// caller inside a catch block never gets a second exception.
        /// </summary>
        private void LogError(string errorMessage, string eventName, string formName, int lineNumber)
        {
            try
            {
                DbConnecton();
                string logError = "INSERT INTO ErrorDetails (ErrorDateTime, ErrorMessage,  FormName,EventName,ErrorLineNumber, ErrorSeverity, ErrorState,Created_IP_Last) " +
                    "VALUES (@ErrorDateTime, @ErrorMessage, @FormName, @EventName,@ErrorLineNumber, @ErrorSeverity, @ErrorState,@Created_IP_Last)";
                using (DbCommand cmd = _dbManager.CreateCommand(logError, connection))
                {
                    AddParameter(cmd, "@ErrorDateTime", DateTime.Now);
                    AddParameter(cmd, "@ErrorMessage", errorMessage);
                    AddParameter(cmd, "@ErrorSeverity", 16);
                    AddParameter(cmd, "@ErrorState", 1);
                    AddParameter(cmd, "@EventName", eventName);
                    AddParameter(cmd, "@FormName", formName);
                    AddParameter(cmd, "@ErrorLineNumber", lineNumber);
                    AddParameter(cmd, "@Created_IP_Last", ipAddress);

                    cmd.ExecuteNonQuery();
                }
                // The shared connection is closed after each log write, so the next database call
                // goes through DbConnecton again to get a usable connection.
                connection.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error logging failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Keeps the shared connection usable: it fetches a new one from the manager when the field
        /// is null or its state is Closed or Broken, and otherwise keeps the current one.
        /// </summary>
        private void DbConnecton()
        {
            try
            {
                // When connection is null, the left side is already true and the right side is
                // skipped, so State is never read on a null reference.
                if (!(connection != null && connection.State != ConnectionState.Closed) || connection.State == ConnectionState.Broken)
                {
                    connection = _dbManager.GetDatabaseConnection();
                }
            }
            catch (ObjectDisposedException)
            {
                // Handle the case where the connection is disposed, recreate connection
                connection = _dbManager.GetDatabaseConnection();
            }
            catch (Exception ex)
            {
                string message1 = "Something wrong with database please Obvitra Pvt. Ltd. ." + ex;
                string title1 = "Database";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                // Any other failure shows the error text and then asks whether to exit; answering
                // No leaves connection as it was, and the caller continues with it.
                DialogResult result = MessageBox.Show(message1, title1, buttons, MessageBoxIcon.Error);
                if (result == DialogResult.OK)
                {
                    string message = "Are you sure you want to exit the application?";
                    string title = "Confirm Exit";
                    MessageBoxButtons btn = MessageBoxButtons.YesNo;
                    MessageBoxIcon icon = MessageBoxIcon.Question;
                    DialogResult dialogResult = MessageBox.Show(message, title, btn, icon);
                    if (dialogResult == DialogResult.Yes)
                    {
                        DisposeResources();
                        Application.Exit();
                    }
                }
            }
        }

        /// <summary>
        /// The paint handler is attached here and not in the constructor, so each Load event adds
        /// one subscription.
        /// </summary>
        private async void TemplateSetting_Load(object sender, EventArgs e)
        {
            bigimg.Paint += bigimg_Paint;
            fillexaminfo();
            txttempnameup.Visible = false;
            ddltemplate.Enabled = false;
            txtfileupload.Enabled = false;
            GrpBoxBoundingBox.Visible = true;
            btnRef.Visible = false;
            txtX1.Enabled = false;
            txtY1.Enabled = false;

            // Index 0 of the exam list is treated as the "no exam chosen" entry, so the exam
            // figures are cleared.
            if (ddlexamName.SelectedIndex == 0)
            {
                txtnoOfQue.Text = "";
                txtoption.Text = "";
                txtTotalMark.Text = "";
                txtsection.Text = "";
                ddltemplate.Enabled = false;
            }

            // Start the method asynchronously
            await Task.Run(async () =>
            {
                // Wait for the result of the task
                bool isValid = await licenseApi.CheckLicenseKeyVerified();

                if (isValid)
                {
                    // The license key is valid, do nothing
                }
                else
                {
                    // The license key is invalid
                    license.isProgrammaticClick = true;
                    license.btnDeactivatelicence.PerformClick();
                    MessageBox.Show("License verification failed. The system will now close. Please verify the license key properly before using the system.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DisposeResources();
                    Application.Exit();
                }
            });
        }

        /// <summary>
        /// Clears the current preview, which lets SetBigImage dispose the previous cropped bitmap,
        /// and then offers a file dialog that opens in the template image folder when it exists.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            bigimg.Visible = true;
            SetBigImage(null);
            grdimageinfo.Visible = false;
            string relativePath = @"Template Image\Original Image";
            string fileName = @"Template_OriginalImage.jpeg";

            // Combine with the current directory to get the absolute path
            string absolutePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relativePath);

            // Check if the directory exists
            if (Directory.Exists(absolutePath))
            {
                openFileDialog1.InitialDirectory = absolutePath;
                openFileDialog1.FileName = fileName; // Set the default file name
            }
            else
            {
                // Fallback to the current directory
                openFileDialog1.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory;
            }

            openFileDialog1.Filter = "Image File (*.jpeg;*.jpg;*.png;)|*.jpeg;*.jpg;*.png;";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                var selectedImagePath = openFileDialog1.FileName;
                txtfileupload.Text = selectedImagePath;
                // Replaces the crop source, and the new file is cropped straight away; if no valid
                // coordinates are entered yet, the picture box stays empty because it was cleared
                // above.
                originalImage = new Bitmap(selectedImagePath);
                CropAndDisplayImage();
            }
        }

        /// <summary>
        /// Each edit of X or Y re-validates the values and re-crops, so the crop follows every
        /// keystroke.
        /// </summary>
        private void txtX_TextChanged(object sender, EventArgs e)
        {
            ValidateAndCropImage();
        }

        private void txtY_TextChanged(object sender, EventArgs e)
        {
            ValidateAndCropImage();
        }

        /// <summary>
        /// Checks only txtX and txtY and shows a warning for the first failing value; an empty box
        /// fails the parse, and the numeric-value warning appears. With a 1000×800 image, X=1000 is
        /// refused because X must be at most 999.
        /// </summary>
        private void ValidateAndCropImage()
        {
            if (originalImage != null)
            {
                // Validate X input
                if (!int.TryParse(txtX.Text, out int x))
                {
                    MessageBox.Show("Please enter a valid numeric value for X.", "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (x < 0 || x >= originalImage.Width)
                {
                    MessageBox.Show("Please enter a valid X value within the image width.", "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Validate Y input
                if (!int.TryParse(txtY.Text, out int y))
                {
                    MessageBox.Show("Please enter a valid numeric value for Y.", "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (y < 0 || y >= originalImage.Height)
                {
                    MessageBox.Show("Please enter a valid Y value within the image height.", "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // CropAndDisplayImage checks txtX1 and txtY1 itself, so those boxes are not
                // validated here.
                CropAndDisplayImage();
            }
        }

        /// <summary>
        /// Runs up to two crops: first from txtX1/txtY1, then from txtX/txtY. When both pairs are
        /// valid the second result replaces the first, and SetBigImage disposes the first.
        /// </summary>
        private void CropAndDisplayImage()
        {
            if (originalImage != null)
            {
                // Both boxes must parse as integers and lie inside the image or this crop is
                // skipped, so every crop keeps at least one pixel.
                if (int.TryParse(txtX1.Text, out int x) && int.TryParse(txtY1.Text, out int y)
                    && x >= 0 && x < originalImage.Width && y >= 0 && y < originalImage.Height)
                {
                    Rectangle cropMarks = FindCropMarks(originalImage, x, y);
                    Bitmap croppedImage = CropImage1(originalImage, cropMarks);
                    SetBigImage(croppedImage);
                }

                // The txtX/txtY crop runs after the txtX1/txtY1 crop, so when both pairs are valid
                // the image shown comes from txtX/txtY.
                if (originalImage != null)
                {
                    if (int.TryParse(txtX.Text, out int x1) && int.TryParse(txtY.Text, out int y1)
                        && x1 >= 0 && x1 < originalImage.Width && y1 >= 0 && y1 < originalImage.Height)
                    {
                        Rectangle cropMarks1 = FindCropMarks(originalImage, x1, y1);
                        Bitmap croppedImage1 = CropImage1(originalImage, cropMarks1);
                        SetBigImage(croppedImage1);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the new image and disposes the one it replaces, unless the old image is the same
        /// object as the new one or is one of the two source bitmaps, which must stay usable for
        /// later crops.
        /// </summary>
        private void SetBigImage(Image image)
        {
            Image old = bigimg.Image;
            bigimg.Image = image;
            if (old != null && old != image && old != originalImage && old != originalImage1)
            {
                old.Dispose();
            }
        }


        /// <summary>
        /// Keeps everything from (x, y) to the bottom-right corner. For a 1000×800 image with x=50
        /// and y=30 it returns (50, 30, 950, 770); callers keep x and y inside the image, so width
        /// and height are at least 1.
        /// </summary>
        private Rectangle FindCropMarks(Bitmap image, int x, int y)
        {
            return new Rectangle(x, y, image.Width - x, image.Height - y);
        }


        /// <summary>
        /// Copies the given area onto a new bitmap of the same size, pixel for pixel; the caller
        /// owns the result, and SetBigImage disposes it once it is replaced.
        /// </summary>
        private Bitmap CropImage1(Bitmap image, Rectangle cropMarks)
        {
            // Create a new bitmap with the same size as the crop marks rectangle
            Bitmap croppedImage = new Bitmap(cropMarks.Width, cropMarks.Height);

            using (Graphics g = Graphics.FromImage(croppedImage))
            {
                // Draw the cropped area of the original image onto the new bitmap
                g.DrawImage(image, new Rectangle(0, 0, cropMarks.Width, cropMarks.Height), cropMarks, GraphicsUnit.Pixel);
            }
            return croppedImage;
        }

        /// <summary>
        /// Resets the screen for a new exam choice. For the placeholder at index 0 it clears every
        /// field and control; for a real exam it loads the exam's figures and section count and
        /// then calls templateinfo.
        /// </summary>
        private void ddlexamName_SelectedIndexChanged(object sender, EventArgs e)
        {
            grdimageinfo.Visible = false;
            grdOtherDetails.Visible = false;
            bigimg.Visible = false;
            txtfileupload.Text = "";
            txttempnameup.Visible = false;
            btnupdate.Visible = false;
            btnmodify.Visible = true;
            btnCreateNew.Visible = true;
            btndeleteTemp.Visible = true;
            txtheight.Text = "";
            txtwidth.Text = "";
            txtheight.Enabled = false;
            txtwidth.Enabled = false;
            if (ddlexamName.SelectedIndex == 0)
            {
                txtnoOfQue.Text = "";
                txtoption.Text = "";
                txtTotalMark.Text = "";
                txtsection.Text = " ";
                ddltemplate.Enabled = false;
                BtnModifyExam.Visible = false;
                txtheight.Enabled = false;
                txtwidth.Enabled = false;
                txtAnsBlockSize.Text = "";
                // DataSource is cleared before Items.Clear(), because a combo box does not allow
                // its Items to be changed while it is bound.
                ddltemplate.DataSource = null;
                ddltemplate.Items.Clear();
                grdimageinfo.Visible = false;
                grdOtherDetails.Visible = false;
                btndeletebox.Visible = false;
                bigimg.Visible = false;
                txtfileupload.Text = "";
                txtexamname.Text = "";
                txtoptblock.Text = "";
                txtblock.Text = "";
                btnRef.Visible = false;
                btnFINALSAVE.Visible = false;

                UpConfidenceLevelNumUpDown.Text = "";
                txtX1.Enabled = false;
                txtY1.Enabled = false;
                txtX1.Text = "";
                txtY1.Text = "";

                button1.Enabled = false;
                label25.Visible = false;
                label26.Visible = false;
            }

            if (ddlexamName.SelectedIndex != 0)
            {
                txtheight.Enabled = false;
                txtwidth.Enabled = false;
                try
                {
                    DbConnecton();
                    string examName = ddlexamName.SelectedValue.ToString();
                    // Reads the question count, options per question, total marks and block size
                    // for the chosen exam, taking only rows that are not marked deleted.
                    string query = "select NoQuestion,\r\n                                                         OptionPerQue,\r\n                                                         Negative,\r\n                                                         TotalMarks,\r\n                                                         Block\r\n                                                  from Exam_Master \r\n                                                  where DeleteStatus=0 \r\n                                                    and Eid=@Eid";
                    DbCommand cmd = _dbManager.CreateCommand(query, connection);
                    AddParameter(cmd, "@Eid", ddlexamName.SelectedValue);
                    DbDataReader reader = _dbManager.CreateDataReader(cmd);
                    if (reader.HasRows)
                    {
                        reader.Read();
                        txtnoOfQue.Text = reader["NoQuestion"].ToString();
                        // The block fields start as copies of the exam's question count and
                        // options per question.
                        txtblock.Text = txtnoOfQue.Text;
                        txtoption.Text = reader["OptionPerQue"].ToString();
                        txtoptblock.Text = txtoption.Text;
                        txtTotalMark.Text = reader["TotalMarks"].ToString();
                        txtAnsBlockSize.Text = reader["Block"].ToString();
                        // If no exam row matches, the else branch closes the reader and the text
                        // boxes keep their old values.
                        string negative = reader["Negative"].ToString();
                        reader.Close();
                    }
                    else
                    {
                        reader.Close();
                    }
                    string query1 = "select Sid,Name from Section_Master \r\n                                                 where DeleteStatus=0 and ExamId=@ExamId";
                    DbCommand cmd1 = _dbManager.CreateCommand(query1, connection);
                    AddParameter(cmd1, "@ExamId", ddlexamName.SelectedValue);
                    DbDataAdapter adpt = _dbManager.CreateDataAdapter(cmd1);
                    DataTable dt = new DataTable();
                    adpt.Fill(dt);
                    // The count is taken before the placeholder row is inserted, so txtsection
                    // shows only the exam's real sections, for example 3 and not 4.
                    txtsection.Text = dt.Rows.Count.ToString();
                    DataRow dr = dt.NewRow();
                    dr[0] = 0;
                    dr[1] = "--Select--";
                    dt.Rows.InsertAt(dr, 0);
                    if (dt.Rows.Count > 0)
                    {
                        ddltemplate.Enabled = true;
                    }
                    templateinfo();
                }
                catch (Exception ex)
                {
                    string method = MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    // Only the exception message is logged here, not the full exception text.
                    LogError(ex.Message, method, FormName, lineNumber);
                }
                // Runs after the try/catch, so the modify-exam button appears for any real exam,
                // even when loading its details failed.
                BtnModifyExam.Visible = true;
            }
        }
    }
}
