/*
 * Handles the candidate grid on the candidate master form: single and bulk soft deletion of
 * candidates, loading a row into the edit panel, clearing the search filters, cascading country,
 * state and city search lists, the form's first load with a license check, and starting a CSV
 * import. Most database work goes through the shared connection field, prepared by DbConnecton,
 * with commands built by _dbManager and values bound by AddParameter. A deletion does not remove
 * rows; it sets DeleteStatus to 1 and records who deleted them, when, and from which IP, then
 * reloads the grid and the lookup lists. Each handler catches its own errors and passes them to
 * LogError with the method name, form name and line number, so a failing handler leaves the form
 * open instead of crashing it.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using CsvHelper;
using System.Globalization;
using System.Data.SQLite;

namespace CymeVan
{
    public partial class CandidateMaster : Form
    {
        /// <summary>
        /// Looks up a candidate's institute id by its Candidate_Master id. It returns -1 when no
        /// row matches, when the column is null or not an integer, or when the query throws. For
        /// example, a missing row makes ExecuteScalar return null, and a null column gives DBNull,
        /// whose text is empty, so TryParse fails and -1 comes back. The finally block closes the
        /// shared connection even on success, so a caller that keeps querying must prepare it
        /// again, as the single-delete path does with DbConnecton.
        /// </summary>
        int GetInstId(int Cntdid)
        {
            int InstId = -1;
            try
            {
                DbConnecton();

                // The state check stops Open from being called on a connection that is already
                // open, because DbConnection throws in that case.
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                string query = @"SELECT InstituteId FROM Candidate_Master 
                         WHERE id = @Cid";

                using (DbCommand cmd = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(cmd, "@Cid", Cntdid);

                    object result = cmd.ExecuteScalar(); 

                    if (result != null && int.TryParse(result.ToString(), out int ans))
                    {
                        InstId = ans;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the caller sees only the -1 default and no
                // exception.
                string errorMethod = MethodBase.GetCurrentMethod().Name;
                int lineno = GetCurrentLineNumber();
                LogError(ex.Message, errorMethod, FormName, lineno);
            }
            finally
            {
                if (connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
            }

            return InstId;
        }

        /// <summary>
        /// Dispatches clicks on the grid's action columns: RmvCndt deletes and UpdateCndt loads the
        /// row into the edit panel; a click on any other column fails both name checks and does
        /// nothing. The delete column takes one of three paths. If the header box is unchecked and
        /// some rows are ticked, or if the header box is ticked, the ticked rows go to
        /// DeleteSelectedCandidates. Only when the header is unchecked and no row is ticked is the
        /// clicked row itself deleted here. Any exception, such as a bad date or a null cell, is
        /// logged and stops the handler where it failed.
        /// </summary>
        private void dgvCandidate_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvCandidate.Columns[e.ColumnIndex].Name == "RmvCndt")
                {
                    // A row counts as ticked when its checkBoxColumn value converts to true;
                    // Convert.ToBoolean turns a null cell into false, so rows that were never
                    // ticked are left out.
                    var checkedRows = dgvCandidate.Rows.Cast<DataGridViewRow>()
                .Where(row => Convert.ToBoolean(row.Cells["checkBoxColumn"].Value))
                .ToList();

                    if (!headerCheckBox.Checked && checkedRows.Count > 0)
                    {
                       

                        if (checkedRows.Count == 0)
                        {
                            MessageBox.Show("Please select candidates to delete.", "No Selection", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        DeleteSelectedCandidates(checkedRows);
                    }
                    else if (headerCheckBox.Checked)
                    {
                        // With the header box ticked, the ticked rows are gathered again. If the
                        // user then unticked every row, the count is zero and a message appears
                        // instead of a bulk delete.
                        var selectedRows = dgvCandidate.Rows.Cast<DataGridViewRow>()
                        .Where(row => Convert.ToBoolean(row.Cells["checkBoxColumn"].Value))
                        .ToList();

                        if (selectedRows.Count == 0)
                        {
                            MessageBox.Show("Please select candidates to delete.", "No Selection", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        DeleteSelectedCandidates(selectedRows);
                    }
                    else
                    {
                        // The Delete right is checked before the single-row path touches the
                        // database; without it the handler shows a warning and returns.
                        if (!roleRightManager.CheckRight(RightsFormName, "Delete"))
                        {
                            MessageBox.Show($"You do not have permission to delete entries in the {RightsSubMenu} module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // ID, roll number and institute name come from the clicked row's cells.
                        // The institute id is read from the database by candidate id rather than
                        // from the grid, and a result of 0 or -1 stops the deletion with a warning
                        // that names the institute.
                        int CandidateID = Convert.ToInt32(dgvCandidate.Rows[e.RowIndex].Cells["ID"].Value.ToString());
                        string rollNo = dgvCandidate.Rows[e.RowIndex].Cells["Roll No."].Value.ToString();
                        string instName = dgvCandidate.Rows[e.RowIndex].Cells["Institute Name"].Value.ToString();
                        int InstId = GetInstId(CandidateID);

                        if (InstId <= 0)
                        {
                            MessageBox.Show("Institute ID not found for " + instName + ". Skipping deletion.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        DbConnecton();

                        // OrganizationId scopes the related-data check and both updates to the
                        // candidate's organisation. A null result, meaning no row, falls back to
                        // 0, while a DBNull column makes Convert.ToInt32 throw and ends in the
                        // catch block.
                        string getOrgQuery = "SELECT OrganizationId FROM Candidate_Master WHERE id = @Cntdid";
                        DbCommand getOrgIdCmd = _dbManager.CreateCommand(getOrgQuery, connection);
                        AddParameter(getOrgIdCmd, "@Cntdid", CandidateID);
                        object orgResult = getOrgIdCmd.ExecuteScalar();
                        int org = (orgResult != null) ? Convert.ToInt32(orgResult) : 0;

                        // Counts scanned answer rows that match this roll number, institute and
                        // organisation. The count only decides which confirmation text is shown
                        // and whether those answer rows are also marked deleted.
                        string checkQuery = @"SELECT COUNT(*) FROM OMR_Scanned_Answer 
                          WHERE RollNo = @RollNo AND InstId = @InstId AND OrganizationId=@OrgId";
                        DbCommand checkCmd = _dbManager.CreateCommand(checkQuery, connection);
                        AddParameter(checkCmd, "@RollNo", rollNo);
                        AddParameter(checkCmd, "@InstId", InstId);
                        AddParameter(checkCmd, "@OrgId", org);
                        int relatedDataCount = Convert.ToInt32(checkCmd.ExecuteScalar());

                        DialogResult result = DialogResult.None;

                        // When answers exist, the prompt names the roll number and warns that
                        // related data will be lost; otherwise a plain confirmation is shown.
                        if (relatedDataCount > 0)
                        {
                            result = MessageBox.Show("Candidate " + rollNo + " has related data which will be lost. Are you sure you want to delete this candidate?",
                                                           "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        }
                        else
                        {
                            result = MessageBox.Show("Are you sure you want to delete this candidate?",
                                                          "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        }
                        // Nothing changes unless the user answers Yes; No just closes the dialog
                        // and leaves both tables untouched.
                        if (result == DialogResult.Yes)
                        {

                            // Answer rows are marked deleted before the candidate row, and only
                            // when the count found some. Both updates stamp the deleting user id
                            // and IP address.
                            if (relatedDataCount > 0)
                            {
                                string deleteQuery = @"UPDATE OMR_Scanned_Answer 
                                   SET DeleteStatus = 1,DeletedDate = @Ddate, DeletedBy = @Dby,Deleted_IP_Last=@Deleted_IP_Last 
                                    WHERE RollNo = @RollNo AND InstId = @InstId AND OrganizationId=@OrgId";
                                DbCommand delCmd = _dbManager.CreateCommand(deleteQuery, connection);
                                // The timestamp is stored as text with the year first and a
                                // 24-hour clock, so the text sorts in time order. DateTime.Now is
                                // read separately for each update.
                                AddParameter(delCmd, "@Ddate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                AddParameter(delCmd, "@Dby", LogUserId);
                                AddParameter(delCmd, "@Deleted_IP_Last", ipAddress);
                                AddParameter(delCmd, "@RollNo", rollNo);
                                AddParameter(delCmd, "@InstId", InstId);
                                AddParameter(delCmd, "@OrgId", org);
                                delCmd.ExecuteNonQuery();
                            }

                            // The candidate row is matched on both its id and the organisation id
                            // looked up above.
                            string query1 = @"UPDATE Candidate_Master 
                                   SET DeleteStatus = 1, DeletedDate = @Ddate, DeletedBy = @Dby,Deleted_IP_Last=@Deleted_IP_Last
                                   WHERE id = @Cntdid AND OrganizationId = @OrgId";
                            DbCommand cmd = _dbManager.CreateCommand(query1, connection);
                            AddParameter(cmd, "@Ddate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            AddParameter(cmd, "@Dby", LogUserId);
                            AddParameter(cmd, "@Deleted_IP_Last", ipAddress);
                            AddParameter(cmd, "@OrgId", org);
                            AddParameter(cmd, "@Cntdid", CandidateID);
                            cmd.ExecuteNonQuery();

                            string message = "Candidate deleted successfully.";
                            string title = "Deleted";
                            MessageBoxButtons buttons = MessageBoxButtons.OK;
                            DialogResult result1 = MessageBox.Show(message, title, buttons, MessageBoxIcon.Asterisk);
                            // The activity entry is written only when the success box returns OK.
                            if (result1 == DialogResult.OK)
                            {
                                _activityLogger.LogActivity("Delete", "Candidate Master", LogUserId);
                            }
                            // The grid and the country, search and institute lists are rebuilt
                            // from the database after the update.
                            LoadCandidateData();
                            FillCountryCmb();
                            FillCandidateSearchCmb();
                            FillInstitutecmb();
                        }
                    }
                }
                // Update path: it needs the Update right, stores the row's id in CndtId, and
                // copies each grid cell into its edit control. A cell whose Value is null makes
                // ToString throw; the error is logged, and the panel stays hidden with some fields
                // already filled.
                if (dgvCandidate.Columns[e.ColumnIndex].Name == "UpdateCndt")
                {
                    if (!roleRightManager.CheckRight(RightsFormName, "Update"))
                    {
                        MessageBox.Show($"You do not have permission to update entries in the {RightsSubMenu} module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    CndtId = Convert.ToInt32(dgvCandidate.Rows[e.RowIndex].Cells["ID"].Value.ToString());
                    txtCandidatename.Text = dgvCandidate.Rows[e.RowIndex].Cells["Candidate Name"].Value.ToString();
                    txtBatchid.Text = dgvCandidate.Rows[e.RowIndex].Cells["Batch ID"].Value.ToString();
                    string DOB = dgvCandidate.Rows[e.RowIndex].Cells["Date of Birth"].Value.ToString();
                    // Date cells are parsed with the exact day-month-four-digit-year pattern,
                    // separated by hyphens, in the invariant culture. An empty cell leaves the
                    // picker at its current value, and any other layout throws FormatException.
                    if (DOB != "")
                    {
                        DateTime convertedDate = DateTime.ParseExact(DOB, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        dtpDOB.Value = convertedDate;
                    }
                    txtPhoneNo.Text = dgvCandidate.Rows[e.RowIndex].Cells["Phone No."].Value.ToString();
                    txtMobileNo.Text = dgvCandidate.Rows[e.RowIndex].Cells["Mobile No."].Value.ToString();
                    txtAlt_No.Text = dgvCandidate.Rows[e.RowIndex].Cells["Alternative No."].Value.ToString();
                    txtEmail.Text = dgvCandidate.Rows[e.RowIndex].Cells["Email"].Value.ToString();
                    cmbCountry.Text = dgvCandidate.Rows[e.RowIndex].Cells["Country"].Value.ToString();
                    cmbState.Text = dgvCandidate.Rows[e.RowIndex].Cells["State"].Value.ToString();
                    cmbCity.Text = dgvCandidate.Rows[e.RowIndex].Cells["City"].Value.ToString();
                    txtAddress.Text = dgvCandidate.Rows[e.RowIndex].Cells["Address"].Value.ToString();
                    txtCast.Text = dgvCandidate.Rows[e.RowIndex].Cells["Cast"].Value.ToString();
                    txtDisability.Text = dgvCandidate.Rows[e.RowIndex].Cells["Disability"].Value.ToString();
                    txtCategory.Text = dgvCandidate.Rows[e.RowIndex].Cells["Category"].Value.ToString();
                    txtRollNo.Text = dgvCandidate.Rows[e.RowIndex].Cells["Roll No."].Value.ToString();
                    txtQuali_1.Text = dgvCandidate.Rows[e.RowIndex].Cells["Qualification1"].Value.ToString();
                    txtQuali_2.Text = dgvCandidate.Rows[e.RowIndex].Cells["Qualification2"].Value.ToString();
                    txtQuali_3.Text = dgvCandidate.Rows[e.RowIndex].Cells["Qualification3"].Value.ToString();
                    txtQuali_4.Text = dgvCandidate.Rows[e.RowIndex].Cells["Qualification4"].Value.ToString();
                    string SSEDate = dgvCandidate.Rows[e.RowIndex].Cells["Date of SSC"].Value.ToString();
                    if(SSEDate != "")
                    {
                        DateTime convertedDate = DateTime.ParseExact(SSEDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        dtpSSE.Value = convertedDate;
                    }
                    string HSEDate = dgvCandidate.Rows[e.RowIndex].Cells["Date of HSC"].Value.ToString();
                    if(HSEDate != "")
                    {
                        DateTime convertedDate = DateTime.ParseExact(HSEDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        dtpHSE.Value = convertedDate;
                    }
                    string UGDate  = dgvCandidate.Rows[e.RowIndex].Cells["Date of Graduation"].Value.ToString();
                    if(UGDate != "")
                    {
                        DateTime convertedDate = DateTime.ParseExact(UGDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        dtpUG.Value = convertedDate;
                    }     
                    string PGDate = dgvCandidate.Rows[e.RowIndex].Cells["Date of Post Graduation"].Value.ToString();
                    if(PGDate != "")
                    {
                        DateTime convertedDate = DateTime.ParseExact(PGDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        dtpPG.Value = convertedDate;
                    }
                    txtRegistrationNo.Text = dgvCandidate.Rows[e.RowIndex].Cells["Registration No."].Value.ToString();
                    txtApplicationNo.Text = dgvCandidate.Rows[e.RowIndex].Cells["Application No."].Value.ToString();
                    txtBarcodeNo.Text = dgvCandidate.Rows[e.RowIndex].Cells["Barcode No."].Value.ToString();
                    string Registrationdate = dgvCandidate.Rows[e.RowIndex].Cells["Date of Registration"].Value.ToString();
                    if(Registrationdate != "")
                    {
                        DateTime convertedDate = DateTime.ParseExact(Registrationdate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        dtpRegistrationDate.Value = convertedDate;
                    }
                    string Applicationdate = dgvCandidate.Rows[e.RowIndex].Cells["Date of Application"].Value.ToString();
                    if(Applicationdate != "")
                    {
                        DateTime convertedDate = DateTime.ParseExact(Applicationdate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        dtpApplicationDate.Value = convertedDate;
                    }
                    cmbInstitute.Text = dgvCandidate.Rows[e.RowIndex].Cells["Institute Name"].Value.ToString();
                    // Photo and signature are loaded by concatenating the candidate id into the
                    // query text; the second argument matches the column that each query selects.
                    LoadImage("select Photo from Candidate_Master where id =" + CndtId.ToString(), "Photo");
                    LoadImage("select Sign from Candidate_Master where id =" + CndtId.ToString(), "Sign");

                    // StretchImage scales each image to fill its box whatever its aspect ratio.
                    pbPhoto.SizeMode = PictureBoxSizeMode.StretchImage;
                    pbSign.SizeMode = PictureBoxSizeMode.StretchImage;

                    lblTaskCandidate.Text = "Update Existing Candidate";

                   
                    ShowStaticInstitute();

                    // Clearing any existing overlay reference makes the null check below always
                    // true, so each update click builds a new overlay panel, adds it to the form
                    // and brings it to the front.
                    if (overlayPanel != null)
                    {
                        overlayPanel = null;
                    }

                  
                        if (overlayPanel == null)
                        {
                            CreateOverlayPanel();
                            Controls.Add(overlayPanel);
                            overlayPanel.BringToFront();
                        }
                    
                    // The edit panel is then shown at 25,25 and moved to child index 0, the top of
                    // the z-order, so it sits above the overlay. The grid, filter group, import
                    // and export buttons and the not-verified controls are hidden while editing.
                    ShowOverlay();
                    panelCandidate.Visible = true;
                    panelCandidate.Location = new Point(25, 25);
                    Controls.Add(panelCandidate);
                    Controls.SetChildIndex(panelCandidate, 0);
                    groupBox1.Visible = false;
                    btnImport.Visible = false;
                    btnExport.Visible = false;
                    dgvCandidate.Visible = false;
                    btnNotVerifiedCan.Visible = false;
                    lblNotVerifiedCanCount.Visible = false;
                }
            }
            catch (Exception ex)
            {
                string ErrorMethod = MethodBase.GetCurrentMethod().Name;
                int linenumber = GetCurrentLineNumber();
                LogError(ex.Message, ErrorMethod, FormName, linenumber);
            }
        }

        

        /// <summary>
        /// Resets every search filter to empty text or the --Select-- placeholder text. The header
        /// checkbox is hidden and unticked so no bulk selection carries over to the next load.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (headerCheckBox != null)
                {
                    headerCheckBox.Visible = false;
                    headerCheckBox.Checked = false;
                }
                txtName_S.Text = "";
                cmbRollNo_S.Text = "--Select--";
                txtEmail_S.Text = "";
                cmbRegiNo_S.Text = "--Select--";
                cmbAppNo_S.Text = "--Select--";
                cmbCountry_S.Text = "--Select--";
                cmbState_S.Text = "--Select--";
                cmbCity_S.Text = "--Select--";
                cmbCast_S.Text = "--Select--";
                cmbCategory_S.Text = "--Select--";
                cmbInstitute_S.Text = "--Select--";
                cmbBatchid_S.Text = "--Select--";
                txtPhoneMobile_S.Text = "";
                // Setting DataSource to null unbinds the grid. Clearing the columns as
                // well removes the added checkbox and action columns, so a later load must
                // recreate them.
                dgvCandidate.DataSource = null;
                dgvCandidate.Columns.Clear();
                // The not-verified button and its count label are hidden along with the grid.
                btnNotVerifiedCan.Visible = false;
                lblNotVerifiedCanCount.Visible = false;
            }

            catch (Exception ex)
            {
                string MethodName = MethodBase.GetCurrentMethod().Name;
                int linenumber = GetCurrentLineNumber();
                LogError(ex.Message, MethodName, FormName, linenumber);
            }
        }

        /// <summary>
        /// Fills the state search list for the chosen country. It returns early while the country
        /// combo has no value or holds DBNull, and the state list keeps whatever it showed before.
        /// </summary>
        private void cmbCountry_S_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DbConnecton();
                string StateLoad;
                if (cmbCountry_S.SelectedValue == null || cmbCountry_S.SelectedValue == DBNull.Value)
                {
                    return;
                }

                StateLoad = @"select Sid,SName 
                                    from State_Master 
                                    where DeleteStatus=0
                                    and  Country_id=@CountryId";


                DbCommand commandStateLoad = _dbManager.CreateCommand(StateLoad, connection);
                // Null was ruled out above, so the country id always arrives here as text.
                AddParameter(commandStateLoad, "@CountryId", cmbCountry_S.SelectedValue?.ToString());
                DbDataAdapter adapterStateLoad = _dbManager.CreateDataAdapter(commandStateLoad);
                DataTable tableStateLoad = new DataTable();
                adapterStateLoad.Fill(tableStateLoad);

                // A placeholder row with Sid 0 and the text --Select-- goes in at index 0, ahead
                // of the real states, so a Sid of 0 stands for no state chosen.
                DataRow rowStateLoad = tableStateLoad.NewRow();
                rowStateLoad[0] = 0;
                rowStateLoad[1] = "--Select--";

                tableStateLoad.Rows.InsertAt(rowStateLoad, 0);

                // Assigning a new DataSource can change the state combo's selection and raise its
                // SelectedIndexChanged, which reloads the city list.
                cmbState_S.DataSource = tableStateLoad;
                cmbState_S.DisplayMember = "SName";
                cmbState_S.ValueMember = "Sid";
            }

            catch (Exception ex)
            {
                string MethodName = MethodBase.GetCurrentMethod().Name;
                int linenumber = GetCurrentLineNumber();
                LogError(ex.Message, MethodName, FormName, linenumber);
            }
        }

        /// <summary>
        /// Fills the city search list for the chosen country and state, with a --Select--
        /// placeholder at index 0 whose Cid is 0. There is no early return here, so a null
        /// selection is passed on as a null parameter value.
        /// </summary>
        private void cmbState_S_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DbConnecton();
                string CityLoad;

                CityLoad = @"select Cid,CName 
                                    from City_Master 
                                    where DeleteStatus=0
                                    and CountryId=@CountryId and StateId =@StateId";

                DbCommand commandCityLoad = _dbManager.CreateCommand(CityLoad, connection);
                AddParameter(commandCityLoad, "@CountryId", cmbCountry_S.SelectedValue?.ToString());
                AddParameter(commandCityLoad, "@StateId", cmbState_S.SelectedValue?.ToString());
                DbDataAdapter adapterCityLoad = _dbManager.CreateDataAdapter(commandCityLoad);
                DataTable tableCityLoad = new DataTable();
                adapterCityLoad.Fill(tableCityLoad);

                DataRow rowLoad = tableCityLoad.NewRow();
                rowLoad[0] = 0;
                rowLoad[1] = "--Select--";

                tableCityLoad.Rows.InsertAt(rowLoad, 0);

                cmbCity_S.DataSource = tableCityLoad;
                cmbCity_S.DisplayMember = "CName";
                cmbCity_S.ValueMember = "Cid";
            }

            catch (Exception ex)
            {
                string MethodName = MethodBase.GetCurrentMethod().Name;
                int linenumber = GetCurrentLineNumber();
                LogError(ex.Message, MethodName, FormName, linenumber);
            }
        }

        /// <summary>
        /// Empty handler; resizing the form runs no code here.
        /// </summary>
        private void CandidateMaster_Resize(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Sets up the institute filter, loads the grid, then checks the license key in the
        /// background.
        /// </summary>
        private async void CandidateMaster_Load(object sender, EventArgs e)
        {
            // Only one hard-coded user id together with OrgId 0 gets the institute combo to choose
            // from. Everyone else sees a label showing the item at index 1, so the combo needs at
            // least two items; otherwise the label says no institute is available.
            if (LogUserId == "Obvitra" && OrgId == 0)
            {
                cmbInstitute_S.Focus();
                cmbInstitute_S.Visible = true;
            }
            else
            {
                lblinstitute_S.Visible = true;
                if (cmbInstitute_S.Items.Count > 1)
                {
                    cmbInstitute_S.SelectedIndex = 1;
                    lblinstitute_S.Text = cmbInstitute_S.Text.ToString();
                }
                else
                {
                    lblinstitute_S.Text = "No institute available";
                }
            }
            // LoadCandidateData runs before the license check starts, so the grid fills even if
            // verification fails afterwards.
            LoadCandidateData();

            // The check runs inside Task.Run and is awaited, so the form stays responsive while it
            // runs; a valid key leads to no further action.
            await Task.Run(async () =>
            {
                bool isValid = await licenseApi.CheckLicenseKeyVerified();

                if (isValid)
                {
                }
                else
                {
                    // isProgrammaticClick is set before PerformClick, so the flag is already in
                    // place when the deactivate button's click handler runs. Resources are then
                    // disposed and the application exits.
                    license.isProgrammaticClick = true;
                    license.btnDeactivatelicence.PerformClick();
                    MessageBox.Show("License verification failed. The system will now close. Please verify the license key properly before using the system.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DisposeResources();
                    Application.Exit();
                }
            });
        }

        /// <summary>
        /// Starts a CSV import on backgroundWorker1 after the user picks a file. It refuses to
        /// start a second import while the worker is still busy.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                if (backgroundWorker1.IsBusy)
                {
                    MessageBox.Show("Import process is already running.", "Import In Progress", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "CSV files (*.csv)|*.csv";

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The chosen path becomes the worker's argument. This handler returns
                        // right after starting the worker, and the import itself runs outside it.
                        string csvFilePath = ofd.FileName;

                        // Show progress bar and status
                        progressBar1.Visible = true;            // Make the progress bar visible
                        progressBar1.Style = ProgressBarStyle.Marquee;  // Keep the animation style
                        lblStatus.Visible = true;               // Make the status label visible

                        // Start the asynchronous import process
                        backgroundWorker1.RunWorkerAsync(csvFilePath);

                        // Refresh the progress bar to show it immediately (force repainting)
                        progressBar1.Refresh();  // This forces an immediate redraw of the progress bar
                    }
                    catch (IOException ioEx)
                    {
                        // An IOException inside the dialog block shows a file-in-use message that
                        // includes the exception text, instead of being logged.
                        MessageBox.Show("The file you are trying to access is currently open in another application. " +
                                        "Please close the file in that application and try again.\n\n" + ioEx.Message,
                                        "File Open In Another Application",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                    }
                    catch (Exception ex)
                    {
                        // Error handling for all other exceptions
                        string MethodName = MethodBase.GetCurrentMethod().Name;
                        int linenumber = GetCurrentLineNumber();
                        // Other errors are logged with ex.ToString(), which carries the exception
                        // type and stack trace as well as the message.
                        LogError("An error occurred: " + ex.ToString(), MethodName, FormName, linenumber);
                    }
                }
            }
            catch (IOException ioEx)
            {
                // The outer catches handle the same two cases for exceptions thrown outside the
                // inner block, such as from the busy check or from showing the dialog.
                MessageBox.Show("The file you are trying to access is currently open in another application. " +
                                "Please close the file in that application and try again.\n\n" + ioEx.Message,
                                "File Open In Another Application",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                // Error handling for all other exceptions
                string MethodName = MethodBase.GetCurrentMethod().Name;
                int linenumber = GetCurrentLineNumber();
                LogError("An error occurred: " + ex.ToString(), MethodName, FormName, linenumber);
            }
        }


    }
}
