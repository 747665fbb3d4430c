/*
 * Drives the department, designation and role drill-down, the cascading location lists, the
 * institute logo and the CSV export of the four grids. A click on a department row stores its
 * department and institute ids in form fields and fills the designation grid. It then calls the
 * designation handler for row 0, which reads those same fields to fill the role grid, so the role
 * list always follows the last department clicked. Country and state choices reload the state and
 * city lists, each headed by a placeholder with id 0. Logo bytes come from a query or a chosen
 * file, and each export button sends its grid's visible columns through one shared cell writer.
 */
using CymeVan;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class InstituteMaster : Form
    {
        /// <summary>
        /// Fills the designation grid for the clicked department and then cascades to roles. The
        /// ids read from the row stay in DepartmentId and InstituteId, which
        /// dgvDesignation_CellClick reads later. A header click gives RowIndex -1, so the row
        /// lookup throws and the catch below only logs it, and both grids keep what they showed.
        /// </summary>
        private void dgvDepartment_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                // A cell holding 12 gives 12, while an empty or non-numeric cell throws. If only
                // the InstId cell fails, DepartmentId has already been replaced and InstituteId
                // keeps its old value.
                DepartmentId = Convert.ToInt32(dgvDepartment.Rows[e.RowIndex].Cells["ID"].Value.ToString());
                InstituteId = Convert.ToInt32(dgvDepartment.Rows[e.RowIndex].Cells["InstId"].Value.ToString());
                DbConnecton();
                var query = $@"select Inst_Designation_Master.Did as [ID],Inst_Designation_Master.DName [Designation Name],
                                Institute_Master.Name [Institute Name], Inst_Department_Master.DPName [Department Name]
                                from Inst_Designation_Master
                                left join Institute_Master on Institute_Master.Inid = Inst_Designation_Master.InstId
                                left join Inst_Department_Master on Inst_Department_Master.DPid = Inst_Designation_Master.DeptId
                                where Inst_Designation_Master.DeleteStatus = 0 and Inst_Designation_Master.OrganizationId={OrgId}
                                and Inst_Designation_Master.InstId ={InstituteId}
                                and Inst_Designation_Master.DeptId ={DepartmentId}";
                // The ids are placed straight into the query text. InstituteId and DepartmentId
                // come from the clicked department row; OrgId is the login's.
                var cmd = _dbManager.CreateCommand(query, connection);
                var dataAdapter = _dbManager.CreateDataAdapter(cmd);
                DataTable dt1 = new DataTable();
                dataAdapter.Fill(dt1);

                // The grid is always rebound, so a department with no designations shows an
                // empty grid.
                dgvDesignation.DataSource = dt1;
                // Button columns, sizing and the role cascade happen only when designations came
                // back. With zero rows the role grid keeps whatever it last showed.
                if (dt1.Rows.Count > 0)
                {

                    // The query yields four columns (ID, Designation Name, Institute Name,
                    // Department Name), so four means the buttons are still missing. After the
                    // first add the grid holds six columns, so later rebinds skip this block and
                    // keep a single Update and Delete pair.
                    if (dgvDesignation.Columns.Count <= 4)
                    {
                        DataGridViewButtonColumn upCol = new DataGridViewButtonColumn();
                        upCol.Name = "UpdateDesg";
                        upCol.HeaderText = "Update";
                        upCol.Text = "Update";
                        // UseColumnTextForButtonValue makes every cell in the column show the Text
                        // value instead of a bound value.
                        upCol.UseColumnTextForButtonValue = true;
                        dgvDesignation.Columns.Add(upCol);
                        // This sets the default header style, so it centres every column header,
                        // not only this one.
                        this.dgvDesignation.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                        DataGridViewButtonColumn rmvCol = new DataGridViewButtonColumn();
                        rmvCol.Name = "RmvDesg";
                        rmvCol.HeaderText = "Delete";
                        rmvCol.Text = "Delete";
                        rmvCol.UseColumnTextForButtonValue = true;
                        dgvDesignation.Columns.Add(rmvCol);
                        this.dgvDesignation.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                    // AutoResizeColumns fits the widths to the current content once. AllCells mode
                    // then keeps each column as wide as its widest cell, header included, when the
                    // data changes.
                    dgvDesignation.AutoResizeColumns();
                    dgvDesignation.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                    // Loads the role grid for the first designation row, which is the grid's
                    // current row after binding.
                    dgvDesignation_CellClick(sender, new DataGridViewCellEventArgs(0, 0));

                }

            }
            catch (Exception ex)
            {
                // Only ex.Message is logged, together with the method name, FormName and the
                // number from GetCurrentLineNumber. Nothing is shown to the user.
                string method = MethodBase.GetCurrentMethod().Name; int CurrentLine = GetCurrentLineNumber();
                LogError(ex.Message, method, FormName, CurrentLine);
            }
        }
        /// <summary>
        /// Fills the role grid for one designation inside the institute and department last stored
        /// by the department click. It runs on a user click and also directly from
        /// dgvDepartment_CellClick with row 0. The designation row supplies only its ID, and the
        /// institute and department come from the form fields. A header click (RowIndex -1) throws
        /// at the row lookup and is only logged.
        /// </summary>
        private void dgvDesignation_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int DesgId = Convert.ToInt32(dgvDesignation.Rows[e.RowIndex].Cells["ID"].Value.ToString());

                DbConnecton();
                string query = $@"select Inst_Role_Master.Rid [ID],Inst_Role_Master.RName [Role Name],Institute_Master.Name [Institute Name],
                                   Inst_Department_Master.DPName [Department Name], Inst_Designation_Master.DName [Designation Name]
                                   from Inst_Role_Master
                                   left join Institute_Master on Institute_Master.Inid = Inst_Role_Master.InstId
                                   left join Inst_Department_Master on Inst_Department_Master.DPid = Inst_Role_Master.DeptId
                                   left join Inst_Designation_Master on Inst_Designation_Master.Did = Inst_Role_Master.DesgId
                                   where Inst_Role_Master.DeleteStatus = 0";
                // Each filter is appended with AND, so all four must match. For example, with
                // InstituteId 3, DepartmentId 7 and DesgId 12, only roles carrying all three ids
                // and the login's OrgId are returned.
                query += $@" and Inst_Role_Master.InstId ={InstituteId}";
                query += $@" and Inst_Role_Master.DeptId ={DepartmentId}";
                query += $@" and Inst_Role_Master.DesgId ={DesgId}";
                query += $@" and Inst_Role_Master.OrganizationId ={OrgId}";
                var cmd = _dbManager.CreateCommand(query, connection);
                var dataAdapter = _dbManager.CreateDataAdapter(cmd);
                DataTable dt1 = new DataTable();
                dataAdapter.Fill(dt1);
                // The role grid is rebound when roles match, or once a department was chosen, so
                // that designation's empty role list shows no roles. Before a department is chosen
                // no roles match, and the full role list stays.
                if (dt1.Rows.Count > 0 || DepartmentId != 0)
                {
                    dgvRole.DataSource = dt1;
                }
                // The button columns and sizing follow only when roles came back.
                if (dt1.Rows.Count > 0)
                {

                    // The role query yields five columns, so a count of five or fewer means the
                    // Update and Delete pair is absent. Once they are added the grid holds seven
                    // columns and later rebinds skip this block.
                    if (dgvRole.Columns.Count <= 5)
                    {
                        DataGridViewButtonColumn upCol = new DataGridViewButtonColumn();
                        upCol.Name = "UpdateRole";
                        upCol.HeaderText = "Update";
                        upCol.Text = "Update";
                        upCol.UseColumnTextForButtonValue = true;
                        dgvRole.Columns.Add(upCol);
                        this.dgvRole.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                        DataGridViewButtonColumn rmvCol = new DataGridViewButtonColumn();
                        rmvCol.Name = "RmvRole";
                        rmvCol.HeaderText = "Delete";
                        rmvCol.Text = "Delete";
                        rmvCol.UseColumnTextForButtonValue = true;
                        dgvRole.Columns.Add(rmvCol);
                        this.dgvRole.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                    dgvRole.AutoResizeColumns();
                    dgvRole.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                }

            }
            catch (Exception ex)
            {
                string method = MethodBase.GetCurrentMethod().Name; int CurrentLine = GetCurrentLineNumber();
                LogError(ex.Message, method, FormName, CurrentLine);
            }
        }
        /// <summary>
        /// Reloads the state list whenever the country selection changes, passing the country id as
        /// a parameter. A null SelectedValue is sent as DBNull, and since Country_id = NULL is
        /// never true in SQL, the list then holds only the placeholder.
        /// </summary>
        private void cmbCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DbConnecton();
                string query = @"select Sid,SName from State_Master 
                                where DeleteStatus=0
                                and Country_id=@CountryId";

                var cmd = _dbManager.CreateCommand(query, connection);
                var countryParam = cmd.CreateParameter();
                countryParam.ParameterName = "@CountryId";
                countryParam.Value = cmbCountry.SelectedValue ?? DBNull.Value;
                cmd.Parameters.Add(countryParam);
                var dataAdapter = _dbManager.CreateDataAdapter(cmd);
                DataTable dt1 = new DataTable();
                dataAdapter.Fill(dt1);

                // A placeholder row with id 0 and text --Select-- goes in at index 0, so the list
                // always has a first entry that Clearpanel1 can reset to. row[0] and row[1] map to
                // Sid and SName by the order of the select.
                DataRow row;
                row = dt1.NewRow();
                row[0] = 0;
                row[1] = "--Select--";
                dt1.Rows.InsertAt(row, 0);
                // Binding the new table can move the state selection, which raises
                // cmbState_SelectedIndexChanged and reloads the cities in turn.
                cmbState.DataSource = dt1;
                cmbState.DisplayMember = "SName";
                cmbState.ValueMember = "Sid";
            }
            catch (Exception ex)
            {
                string method = MethodBase.GetCurrentMethod().Name; int CurrentLine = GetCurrentLineNumber();
                LogError(ex.Message, method, FormName, CurrentLine);
            }
        }
        /// <summary>
        /// Reloads the cities that match both the selected country and the selected state. If
        /// either selection is null it is sent as DBNull and no city matches. Choosing the state
        /// placeholder sends 0, which matches only cities stored with StateId 0. The same
        /// --Select-- row with id 0 heads the list, in Cid, CName order.
        /// </summary>
        private void cmbState_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DbConnecton();
                string query = @"select Cid,CName from City_Master 
                                where DeleteStatus=0
                                and CountryId=@CountryId and StateId =@StateId";

                var cmd = _dbManager.CreateCommand(query, connection);
                var countryParam = cmd.CreateParameter();
                countryParam.ParameterName = "@CountryId";
                countryParam.Value = cmbCountry.SelectedValue ?? DBNull.Value;
                cmd.Parameters.Add(countryParam);
                var stateParam = cmd.CreateParameter();
                stateParam.ParameterName = "@StateId";
                stateParam.Value = cmbState.SelectedValue ?? DBNull.Value;
                cmd.Parameters.Add(stateParam);
                var dataAdapter = _dbManager.CreateDataAdapter(cmd);
                DataTable dt1 = new DataTable();
                dataAdapter.Fill(dt1);
                DataRow row;
                row = dt1.NewRow();
                row[0] = 0;
                row[1] = "--Select--";
                dt1.Rows.InsertAt(row, 0);
                cmbCity.DataSource = dt1;
                cmbCity.DisplayMember = "CName";
                cmbCity.ValueMember = "Cid";
            }
            catch (Exception ex)
            {
                string method = MethodBase.GetCurrentMethod().Name; int CurrentLine = GetCurrentLineNumber();
                LogError(ex.Message, method, FormName, CurrentLine);
            }
        }
        /// <summary>
        /// Wraps the byte array in a memory stream and decodes it with Bitmap, which takes the
        /// image format from the bytes themselves. Bytes that are not a supported image make the
        /// Bitmap constructor throw, and inside LoadImage that ends in an empty logo.
        /// </summary>
        public Image ByteToImage(byte[] imageBytes)//Convert Byte to Image
        {
            MemoryStream ms = new MemoryStream(imageBytes, 0, imageBytes.Length);
            ms.Write(imageBytes, 0, imageBytes.Length);
            Image image = new Bitmap(ms);
            return image;
        }
        /// <summary>
        /// Runs the caller's query and shows its first column as the logo. Every row read
        /// overwrites pbLogo.Image, so with several rows the last one wins. A NULL value clears the
        /// box, and a result with no rows leaves the current image in place.
        /// </summary>
        private void LoadImage(string query)
        {
            try 
            {
                DbConnecton();
                var cmd = _dbManager.CreateCommand(query, connection);
                var reader = cmd.ExecuteReader();
                try
                {
                    while (reader.Read())
                    {
                        if (reader[0] != DBNull.Value)
                        {
                            // The cast expects binary data in the column. Any other type throws
                            // InvalidCastException, which the inner catch turns into a cleared
                            // logo.
                            var logoBytes = (byte[])(reader[0]);
                            pbLogo.Image = ByteToImage(logoBytes);
                        }
                        else
                        {
                            pbLogo.Image = null;
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Failures while reading or decoding are logged, and the box is cleared rather
                    // than left showing an earlier row's image.
                    string method = MethodBase.GetCurrentMethod().Name; int CurrentLine = GetCurrentLineNumber();
                    LogError(ex.Message, method, FormName, CurrentLine);
                    pbLogo.Image = null;
                }
                finally
                {
                    // The reader and the shared connection are closed here whether the rows
                    // decoded or not, so the next DbConnecton call starts from a closed
                    // connection.
                    reader.Close();
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                // Reached when the command or ExecuteReader fails before a reader exists. This
                // path only logs and leaves the picture box untouched.
                string method = MethodBase.GetCurrentMethod().Name; int CurrentLine = GetCurrentLineNumber();
                LogError(ex.Message, method, FormName, CurrentLine);
            }
        }
        /// <summary>
        /// Blanks the institute entry fields and the logo box and puts each location combo back to
        /// its first entry. For state and city that entry is the --Select-- placeholder added by
        /// the handlers above. A combo at SelectedIndex -1 has no selection, often because its list
        /// is empty, and setting 0 there would throw ArgumentOutOfRangeException, so such combos
        /// are skipped. Moving the country to index 0 can raise cmbCountry_SelectedIndexChanged and
        /// reload the states.
        /// </summary>
        private void Clearpanel1()
        {
            try
            {
                this.txtInstituteNameNew.Text = "";
                this.txtAddNew.Text = "";
                this.txtPinCode.Text = "";
                this.txtEmail.Text = "";
                this.txtWebsite.Text = "";
                this.txtPhoneNew.Text = "";
                this.txtMobNew.Text = "";
                this.txtAltNoNew.Text = "";
                this.pbLogo.Image = null;

                if (cmbCountry.SelectedIndex != -1)
                {
                    cmbCountry.SelectedIndex = 0;
                }
                if (cmbState.SelectedIndex != -1)
                {
                    cmbState.SelectedIndex = 0;
                }
                if (cmbCity.SelectedIndex != -1)
                {
                    cmbCity.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                string method = MethodBase.GetCurrentMethod().Name; int CurrentLine = GetCurrentLineNumber();
                LogError(ex.Message, method, FormName, CurrentLine);
            }
        }
        /// <summary>
        /// Lets the user pick an image file. The logo field and pbLogo.Image each get their own
        /// Bitmap decoded from the file, and LogoPath keeps the file's path. A cancelled dialog
        /// changes nothing. A file that cannot be decoded throws at the first Bitmap, before any
        /// field changes, and is only logged.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openfileddialog = new OpenFileDialog();
                openfileddialog.Filter = "Image Files (*.jpg;*.jpeg;.*.gif;*.png;*.ico;)|*.jpg;*.jpeg;.*.gif;*.png;*.ico";
                if (openfileddialog.ShowDialog() == DialogResult.OK)
                {
                    // Bitmap built from a path keeps that file open for as long as the image
                    // lives, so the chosen file stays locked while these bitmaps exist.
                    logo = new Bitmap(openfileddialog.FileName);
                    LogoPath = openfileddialog.FileName;
                    this.pbLogo.Image = new Bitmap(openfileddialog.FileName);
                    // StretchImage scales the picture to the box's size without keeping its aspect
                    // ratio.
                    pbLogo.SizeMode = PictureBoxSizeMode.StretchImage;
                }
            }
            catch (Exception ex)
            {
                string method = MethodBase.GetCurrentMethod().Name; int CurrentLine = GetCurrentLineNumber();
                LogError(ex.Message, method, FormName, CurrentLine);
            }
        }
        /// <summary>
        /// Hides the role panel and then calls HideOverlay. The grids and data are left as they
        /// are.
        /// </summary>
        private void btnCloseRole_Click(object sender, EventArgs e)
        {
            panelRole.Visible = false;
            HideOverlay();
        }
        /// <summary>
        /// Exports the institute grid to a CSV file. The View right is checked first, so without it
        /// no dialog opens. Columns are written in DataTable order, but only when the grid has a
        /// visible column of the same name. Hidden columns and the added button columns, which are
        /// not in the table, never reach the file. The header and the rows use the same test, so
        /// their fields line up.
        /// </summary>
        private void btnExpInst_Click(object sender, EventArgs e)
        {
            bool hasRightView = roleRightManager.CheckRight(RightsFormName, "View");
            if (!hasRightView)
            {
                MessageBox.Show($"You do not have permission to export data from the {RightsSubMenu} module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // Get DataTable from DataSource
                DataTable dt1 = dgvInstitute.DataSource as DataTable;

                // A data source that is not a DataTable, or no data source at all, lands here. A
                // bound table with zero rows passes and still writes a file holding only the
                // header line.
                if (dt1 == null)
                {
                    MessageBox.Show("No data is currently displayed to export.", "Data Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Show Save File Dialog
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "CSV files (*.csv)|*.csv";

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    string filePath = sfd.FileName;
                    // A StreamWriter given only a path creates or overwrites the file and writes
                    // UTF-8 text. The using block closes it before the success message, and also
                    // when a write throws.
                    using (StreamWriter writer = new StreamWriter(filePath))
                    {
                        // Write headers (only visible columns)
                        bool firstVisibleColumn = true;
                        for (int i = 0; i < dt1.Columns.Count; i++)
                        {
                            var columnName = dt1.Columns[i].ColumnName;
                            // The column indexer returns null when the grid has no column of that
                            // name, and ?? false turns that into a skip rather than an exception.
                            if (dgvInstitute.Columns[columnName]?.Visible ?? false)
                            {
                                // The comma goes before every field except the first visible one.
                                // For example, visible A and C with a hidden B give A,C and no
                                // empty field for B.
                                if (!firstVisibleColumn) writer.Write(",");
                                WriteCSVCell(writer, columnName);
                                firstVisibleColumn = false;
                            }
                        }
                        writer.WriteLine();

                        // Write rows (only visible columns)
                        foreach (DataRow row in dt1.Rows)
                        {
                            bool firstVisibleInRow = true;
                            for (int i = 0; i < dt1.Columns.Count; i++)
                            {
                                var columnName = dt1.Columns[i].ColumnName;
                                if (dgvInstitute.Columns[columnName]?.Visible ?? false)
                                {
                                    if (!firstVisibleInRow) writer.Write(",");
                                    // DBNull.ToString() is an empty string, so NULL database
                                    // values become empty fields. Numbers and dates come out in
                                    // the current culture's text form.
                                    WriteCSVCell(writer, row[columnName].ToString());
                                    firstVisibleInRow = false;
                                }
                            }
                            writer.WriteLine();
                        }
                    }
                    // The activity log entry is written only after the completion message returns
                    // OK.
                    DialogResult result = MessageBox.Show("The Institute data as been successfully exported to a CSV file.", "Export Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (result == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Export", "Institute Master", LogUserId);
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the grid and combo handlers, this logs the whole exception text, stack
                // trace included. If a write failed partway, the file may already hold some rows.
                string method = MethodBase.GetCurrentMethod().Name; int CurrentLine = GetCurrentLineNumber();
                LogError("An Eroor Occure : " + ex, method, FormName, CurrentLine);
            }
        }
        /// <summary>
        /// Writes one CSV field. A value containing a comma or a double quote is wrapped in quotes
        /// with each inner quote doubled, so a, "b" becomes "a, ""b""". Any other value is written
        /// unchanged. A null value throws at Contains.
        /// </summary>
        private void WriteCSVCell(StreamWriter writer, string value)
        {
            bool containsDelimiter = value.Contains(",") || value.Contains("\"");

            if (containsDelimiter)
            {
                writer.Write("\"" + value.Replace("\"", "\"\"") + "\"");
            }
            else
            {
                writer.Write(value);
            }
        }
        /// <summary>
        /// Same export steps as btnExpInst_Click, applied to the department grid and logged under
        /// the department activity name. The four export handlers are separate copies, so a change
        /// to the CSV rules has to be made in each.
        /// </summary>
        private void btnExpDep_Click(object sender, EventArgs e)
        {
            bool hasRightView = roleRightManager.CheckRight(RightsFormName, "View");
            if (!hasRightView)
            {
                MessageBox.Show($"You do not have permission to export data from the {RightsSubMenu} module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // Get DataTable from DataSource
                DataTable dt1 = dgvDepartment.DataSource as DataTable;

                if (dt1 == null)
                {
                    MessageBox.Show("No data is currently displayed to export.", "Data Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Show Save File Dialog
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "CSV files (*.csv)|*.csv";

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    string filePath = sfd.FileName;
                    using (StreamWriter writer = new StreamWriter(filePath))
                    {
                        // Write headers (only visible columns)
                        bool firstVisibleColumn = true;
                        for (int i = 0; i < dt1.Columns.Count; i++)
                        {
                            var columnName = dt1.Columns[i].ColumnName;
                            // Only visible department grid columns that share a name with a table
                            // column are written.
                            if (dgvDepartment.Columns[columnName]?.Visible ?? false)
                            {
                                if (!firstVisibleColumn) writer.Write(",");
                                WriteCSVCell(writer, columnName);
                                firstVisibleColumn = false;
                            }
                        }
                        writer.WriteLine();

                        // Write rows (only visible columns)
                        foreach (DataRow row in dt1.Rows)
                        {
                            bool firstVisibleInRow = true;
                            for (int i = 0; i < dt1.Columns.Count; i++)
                            {
                                var columnName = dt1.Columns[i].ColumnName;
                                if (dgvDepartment.Columns[columnName]?.Visible ?? false)
                                {
                                    if (!firstVisibleInRow) writer.Write(",");
                                    WriteCSVCell(writer, row[columnName].ToString());
                                    firstVisibleInRow = false;
                                }
                            }
                            writer.WriteLine();
                        }
                    }
                    DialogResult result = MessageBox.Show("The Department data has been successfully exported to a CSV file.", "Export Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (result == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Export", "Institute Master(Department)", LogUserId);
                    }
                }
            }
            catch (Exception ex)
            {
                string method = MethodBase.GetCurrentMethod().Name; int CurrentLine = GetCurrentLineNumber();
                LogError("An Eroor Occure : " + ex, method, FormName, CurrentLine);
            }
        }
        /// <summary>
        /// Same export steps, applied to the designation grid. That grid holds only the
        /// designations of the last department clicked, so that is what the file contains.
        /// </summary>
        private void btnExpDesg_Click(object sender, EventArgs e)
        {
            bool hasRightView = roleRightManager.CheckRight(RightsFormName, "View");
            if (!hasRightView)
            {
                MessageBox.Show($"You do not have permission to export data from the {RightsSubMenu} module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // Get DataTable from DataSource
                DataTable dt1 = dgvDesignation.DataSource as DataTable;

                if (dt1 == null)
                {
                    MessageBox.Show("No data is currently displayed to export.", "Data Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Show Save File Dialog
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "CSV files (*.csv)|*.csv";

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    string filePath = sfd.FileName;
                    using (StreamWriter writer = new StreamWriter(filePath))
                    {
                        // Write headers (only visible columns)
                        bool firstVisibleColumn = true;
                        for (int i = 0; i < dt1.Columns.Count; i++)
                        {
                            var columnName = dt1.Columns[i].ColumnName;
                            if (dgvDesignation.Columns[columnName]?.Visible ?? false)
                            {
                                if (!firstVisibleColumn) writer.Write(",");
                                WriteCSVCell(writer, columnName);
                                firstVisibleColumn = false;
                            }
                        }
                        writer.WriteLine();

                        // Write rows (only visible columns)
                        foreach (DataRow row in dt1.Rows)
                        {
                            bool firstVisibleInRow = true;
                            for (int i = 0; i < dt1.Columns.Count; i++)
                            {
                                var columnName = dt1.Columns[i].ColumnName;
                                if (dgvDesignation.Columns[columnName]?.Visible ?? false)
                                {
                                    if (!firstVisibleInRow) writer.Write(",");
                                    WriteCSVCell(writer, row[columnName].ToString());
                                    firstVisibleInRow = false;
                                }
                            }
                            writer.WriteLine();
                        }
                    }
                    DialogResult result = MessageBox.Show("The Designation data has been successfully exported to a CSV file.", "Export Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (result == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Export", "Institute Master(Designation)", LogUserId);
                    }
                }
            }
            catch (Exception ex)
            {
                string method = MethodBase.GetCurrentMethod().Name; int CurrentLine = GetCurrentLineNumber();
                LogError("An Eroor Occure : " + ex, method, FormName, CurrentLine);
            }
        }
        /// <summary>
        /// Same export steps, applied to the role grid. Before any department is chosen the grid
        /// can still hold the full role list, and the file then contains that whole list.
        /// </summary>
        private void btnExpRole_Click(object sender, EventArgs e)
        {
            bool hasRightView = roleRightManager.CheckRight(RightsFormName, "View");
            if (!hasRightView)
            {
                MessageBox.Show($"You do not have permission to export data from the {RightsSubMenu} module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // Get DataTable from DataSource
                DataTable dt1 = dgvRole.DataSource as DataTable;

                if (dt1 == null)
                {
                    MessageBox.Show("No data is currently displayed to export.", "Data Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Show Save File Dialog
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "CSV files (*.csv)|*.csv";

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    string filePath = sfd.FileName;
                    using (StreamWriter writer = new StreamWriter(filePath))
                    {
                        // Write headers (only visible columns)
                        bool firstVisibleColumn = true;
                        for (int i = 0; i < dt1.Columns.Count; i++)
                        {
                            var columnName = dt1.Columns[i].ColumnName;
                            if (dgvRole.Columns[columnName]?.Visible ?? false)
                            {
                                if (!firstVisibleColumn) writer.Write(",");
                                WriteCSVCell(writer, columnName);
                                firstVisibleColumn = false;
                            }
                        }
                        writer.WriteLine();

                        // Write rows (only visible columns)
                        foreach (DataRow row in dt1.Rows)
                        {
                            bool firstVisibleInRow = true;
                            for (int i = 0; i < dt1.Columns.Count; i++)
                            {
                                var columnName = dt1.Columns[i].ColumnName;
                                if (dgvRole.Columns[columnName]?.Visible ?? false)
                                {
                                    if (!firstVisibleInRow) writer.Write(",");
                                    WriteCSVCell(writer, row[columnName].ToString());
                                    firstVisibleInRow = false;
                                }
                            }
                            writer.WriteLine();
                        }
                    }
                    // The Role activity entry is written once this message returns OK.
                    DialogResult result = MessageBox.Show("The Role data has been successfully exported to a CSV file.", "Export Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    if (result == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Export", "Institute Master(Role)", LogUserId);
                    }
                }
            }
            catch (Exception ex)
            {
                string method = MethodBase.GetCurrentMethod().Name; int CurrentLine = GetCurrentLineNumber();
                LogError("An Eroor Occure : " + ex, method, FormName, CurrentLine);
            }
        }
    }
}
