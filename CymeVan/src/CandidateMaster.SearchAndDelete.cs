/*
 * Builds and filters the candidate grid, checks each row against its stored checksum, loads photo
 * and signature images, and soft-deletes selected candidates. LoadCandidateData does most of the
 * work. It checks the View right and runs a parameterized select whose extra conditions come from
 * the search controls. It then binds the result to dgvCandidate and marks rows whose recomputed
 * checksum string differs from the stored CRC. On first load it also adds a selection checkbox
 * column, a header checkbox and Update/Delete button columns. btnSearch_Click and
 * DeleteSelectedCandidates both call it to refresh the grid, and all queries run on the shared
 * connection opened by DbConnecton. DeleteSelectedCandidates reads the hidden ID and the Roll No.
 * and Institute Name cells that LoadCandidateData binds, so the column aliases in the select must
 * stay in step with it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WIA;

namespace CymeVan
{
    public partial class CandidateMaster : Form
    {

        CheckBox headerCheckBox = new CheckBox();

        /// <summary>
        /// Runs when the header checkbox changes and copies its state into the checkBoxColumn cell
        /// of every row, so one click checks or clears all rows at once.
        /// </summary>
        private void HeaderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox headerCheckBox = sender as CheckBox;
            bool isChecked = headerCheckBox.Checked;
            // Commits any cell edit in progress first, so a checkbox cell that is still being
            // edited takes the new value instead of keeping its pending edit.
            dgvCandidate.EndEdit();
            // Layout is suspended while every row is touched and resumed with a refresh
            // afterwards, so the grid redraws once after the loop rather than row by row.
            dgvCandidate.SuspendLayout();

            for (int i = 0; i < dgvCandidate.RowCount; i++)
            {
                dgvCandidate.Rows[i].Cells["checkBoxColumn"].Value = isChecked;
                // Clears row selection, which leaves the checkbox column as the only mark on each
                // row.
                dgvCandidate.Rows[i].Selected = false;
            }

            dgvCandidate.ResumeLayout();
            dgvCandidate.Refresh();
        }

        /// <summary>
        /// Reloads dgvCandidate from the database using the current search fields. It then
        /// recomputes each row's checksum to flag rows whose stored CRC no longer matches, and
        /// shows the count of such rows.
        /// </summary>
        private void LoadCandidateData()
        {
            // Reset so the count shown in lblNotVerifiedCanCount covers only the rows from this
            // load.
            notVerifiedCanCount = 0;
            try
            {
                // Without the View right the method shows a warning and returns before any query
                // runs, and the grid keeps whatever it showed before.
                bool hasViewPermission = roleRightManager.CheckRight(RightsFormName, "View");
                if (!hasViewPermission)
                {
                    MessageBox.Show("You do not have permission to view data in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DbConnecton();
                string select;

                // The fixed user id together with OrgId 0 gets the unrestricted select over all
                // non-deleted candidates. Every other user gets the second select, which joins
                // UserMaster on InstituteId. It keeps only candidates whose institute has an
                // active user with Email equal to LogUserId and whose OrganizationId equals OrgId.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    // All lookups are left joins, so a candidate with no matching country, state,
                    // city or institute row still appears, with null in the name columns.
                    select = "select  CM.id as [ID],\r\n\t\t\t\t\t\t\t\t\t   IM.Name as [Institute Name],\r\n                                        CM.FullName as [Candidate Name],\r\n                                        CM.BatchId as [Batch ID],\r\n                                        CM.RollNo as [Roll No.],\r\n                                        CM.Barcode as [Barcode No.],\r\n                                       CM.DateOfBirth as [Date of Birth],\r\n\t\t\t\t\t\t\t\t\t   CM.PhoneNo as [Phone No.],\r\n                                       CM.MobileNo as [Mobile No.],\r\n\t\t\t\t\t\t\t\t\t   CM.AlternativeNo as [Alternative No.],\r\n                                       CM.Address1 as [Address],\r\n\t\t\t\t\t\t\t\t\t   COM.CName as [Country],STM.SName as [State],\r\n                                       CTM.CName as [City],CM.Email,\r\n                                        CM.RegistrationNo as [Registration No.],\r\n\t\t\t\t\t\t\t\t\t    CM.DateOfRegistration as [Date of Registration],\r\n                                       CM.ApplicationNo as [Application No.],\r\n\t\t\t\t\t\t\t\t\t   CM.DateOfApllication as [Date of Application],\r\n                                        CM.Cast,CM.Category,\r\n                                       CM.Disability,CM.DateOfSSE as [Date of SSC],\r\n                                       CM.DateofHSE as [Date of HSC],\r\n                                       CM.DateOfGraduation as [Date of Graduation],\r\n                                       CM.DateofPG as [Date of Post Graduation],\r\n                                       CM.Qualification1,CM.Qualification2,CM.Qualification3,\r\n                                       CM.Qualification4,CM.CountryId,CM.StateId,CM.CityId,\r\n\t\t\t\t\t\t\t\t\t   CM.InstituteId,CM.OrganizationId,\r\n\t\t\t\t\t\t\t\t\t   CM.CreatedBy,CM.CreatedDate,CM.UpdatedBy,\r\n\t\t\t\t\t\t\t\t\t   CM.UpdatedDate,CM.Created_IP_Last,CM.Updated_IP_Last,CM.CRC\r\n                                       from Candidate_Master CM\r\n                                       left join Country_Master COM on COM.Cid = CM.CountryId\r\n                                       left join State_Master STM on STM.Sid = CM.StateId\r\n                                       left join City_Master CTM on CTM.Cid = CM.CityId\r\n\t\t\t\t\t\t\t\t\t   left join Institute_Master IM on IM.Inid = CM.InstituteId\r\n                                       where CM.DeleteStatus = 0";
                }
                else
                {
                    select = "select  CM.id as [ID],\r\n\t\t\t\t\t\t\t\t\t   IM.Name as [Institute Name],\r\n                                        CM.FullName as [Candidate Name],\r\n                                        CM.BatchId as [Batch ID],\r\n                                        CM.RollNo as [Roll No.],\r\n                                        CM.Barcode as [Barcode No.],\r\n                                       CM.DateOfBirth as [Date of Birth],\r\n\t\t\t\t\t\t\t\t\t   CM.PhoneNo as [Phone No.],\r\n                                       CM.MobileNo as [Mobile No.],\r\n\t\t\t\t\t\t\t\t\t   CM.AlternativeNo as [Alternative No.],\r\n                                       CM.Address1 as [Address],\r\n\t\t\t\t\t\t\t\t\t   COM.CName as [Country],STM.SName as [State],\r\n                                       CTM.CName as [City],CM.Email,\r\n                                        CM.RegistrationNo as [Registration No.],\r\n\t\t\t\t\t\t\t\t\t    CM.DateOfRegistration as [Date of Registration],\r\n                                       CM.ApplicationNo as [Application No.],\r\n\t\t\t\t\t\t\t\t\t   CM.DateOfApllication as [Date of Application],\r\n                                        CM.Cast,CM.Category,\r\n                                       CM.Disability,CM.DateOfSSE as [Date of SSC],\r\n                                       CM.DateofHSE as [Date of HSC],\r\n                                       CM.DateOfGraduation as [Date of Graduation],\r\n                                       CM.DateofPG as [Date of Post Graduation],\r\n                                       CM.Qualification1,CM.Qualification2,CM.Qualification3,\r\n                                       CM.Qualification4,CM.CountryId,CM.StateId,CM.CityId,\r\n\t\t\t\t\t\t\t\t\t   CM.InstituteId,CM.OrganizationId,\r\n\t\t\t\t\t\t\t\t\t   CM.CreatedBy,CM.CreatedDate,CM.UpdatedBy,\r\n\t\t\t\t\t\t\t\t\t   CM.UpdatedDate,CM.Created_IP_Last,CM.Updated_IP_Last,CM.CRC\r\n                                       from Candidate_Master CM\r\n                                       left join Country_Master COM on COM.Cid = CM.CountryId\r\n                                       left join State_Master STM on STM.Sid = CM.StateId\r\n                                       left join City_Master CTM on CTM.Cid = CM.CityId\r\n\t\t\t\t\t\t\t\t\t   left join Institute_Master IM on IM.Inid = CM.InstituteId\r\n\t\t\t\t\t\t\t\t\t   LEFT JOIN UserMaster UM ON UM.InstituteId=CM.InstituteId\r\n                                       where CM.DeleteStatus = 0 \r\n\t\t\t\t\t\t\t\t\t   and UM.DeleteStatus = 0\r\n\t\t\t\t\t\t\t\t\t   and UM.Email = @LogUserId\r\n                                       and CM.OrganizationId=@OrgId";
                }

                // Filter values are kept here and bound as parameters once the command exists.
                // Only fixed condition text is appended to the SQL, never the text the user typed.
                // Each condition starts with "and", which works because both selects end in a
                // where clause.
                Dictionary<string, object> filterParameters = new Dictionary<string, object>();

                if (!string.IsNullOrEmpty(txtName_S.Text) || !string.IsNullOrWhiteSpace(txtName_S.Text))
                {
                    select += " and CM.FullName like @FullName ";
                    // The name is wrapped in % wildcards for a contains match, so typing abc
                    // matches any name that has abc anywhere in it. The email and phone boxes need
                    // an exact match.
                    filterParameters["@FullName"] = "%" + txtName_S.Text + "%";
                }
                // A combo filter applies only when a real item is chosen: SelectedIndex -1 or the
                // "--Select--" placeholder value adds no condition. Roll, registration and
                // application numbers filter on the displayed Text, while cast, category and batch
                // filter on SelectedValue.
                if (!string.IsNullOrEmpty(cmbRollNo_S.Text) && cmbRollNo_S.SelectedIndex != -1 && cmbRollNo_S.SelectedValue.ToString() != "--Select--")
                {
                    select += " and CM.RollNo = @RollNo ";
                    filterParameters["@RollNo"] = cmbRollNo_S.Text;
                }
                if (!string.IsNullOrEmpty(txtEmail_S.Text) || !string.IsNullOrWhiteSpace(txtEmail_S.Text))
                {
                    select += " and CM.Email = @Email ";
                    filterParameters["@Email"] = txtEmail_S.Text;
                }
                if (!string.IsNullOrEmpty(cmbRegiNo_S.Text) && cmbRegiNo_S.SelectedIndex != -1 && cmbRegiNo_S.SelectedValue.ToString() != "--Select--")
                {
                    select += " and  CM.RegistrationNo = @RegistrationNo ";
                    filterParameters["@RegistrationNo"] = cmbRegiNo_S.Text;
                }
                if (!string.IsNullOrEmpty(cmbAppNo_S.Text) && cmbAppNo_S.SelectedIndex != -1 && cmbAppNo_S.SelectedValue.ToString() != "--Select--")
                {
                    select += " and CM.ApplicationNo = @ApplicationNo ";
                    filterParameters["@ApplicationNo"] = cmbAppNo_S.Text;
                }
                // For the id combos the placeholder value is "0" instead of "--Select--", so a
                // country combo whose SelectedValue is 0 adds no condition.
                if (!string.IsNullOrEmpty(cmbCountry_S.Text) && cmbCountry_S.SelectedIndex != -1 && cmbCountry_S.SelectedValue.ToString() != "0")
                {
                    select += " and CM.CountryId = @CountryId ";
                    filterParameters["@CountryId"] = cmbCountry_S.SelectedValue?.ToString();
                }
                if (!string.IsNullOrEmpty(cmbState_S.Text) && cmbState_S.SelectedIndex != -1 && cmbState_S.SelectedValue.ToString() != "0")
                {
                    select += " and CM.StateId = @StateId ";
                    filterParameters["@StateId"] = cmbState_S.SelectedValue?.ToString();
                }
                if (!string.IsNullOrEmpty(cmbCity_S.Text) && cmbCity_S.SelectedIndex != -1 && cmbCity_S.SelectedValue.ToString() != "0")
                {
                    select += " and CM.CityId = @CityId ";
                    filterParameters["@CityId"] = cmbCity_S.SelectedValue?.ToString();
                }
                if (!string.IsNullOrEmpty(cmbCast_S.Text) && cmbCast_S.SelectedIndex != -1 && cmbCast_S.SelectedValue.ToString() != "--Select--")
                {
                    select += " and CM.Cast = @Cast ";
                    filterParameters["@Cast"] = cmbCast_S.SelectedValue?.ToString();
                }
                if (!string.IsNullOrEmpty(cmbCategory_S.Text) && cmbCategory_S.SelectedIndex != -1 && cmbCategory_S.SelectedValue.ToString() != "--Select--")
                {
                    select += " and CM.Category = @Category ";
                    filterParameters["@Category"] = cmbCategory_S.SelectedValue?.ToString();
                }
                if (!string.IsNullOrEmpty(cmbInstitute_S.Text) && cmbInstitute_S.SelectedIndex != -1 && cmbInstitute_S.SelectedValue.ToString() != "0")
                {
                    select += " and CM.InstituteId = @InstituteId ";
                    filterParameters["@InstituteId"] = cmbInstitute_S.SelectedValue?.ToString();
                }
                if (!string.IsNullOrEmpty(cmbBatchid_S.Text) && cmbBatchid_S.SelectedIndex != -1 && cmbBatchid_S.SelectedValue.ToString() != "--Select--")
                {
                    select += " and CM.BatchId = @BatchId ";
                    filterParameters["@BatchId"] = cmbBatchid_S.SelectedValue?.ToString();
                }
                // One typed number is compared with both PhoneNo and MobileNo, so it matches
                // whichever column holds it. AlternativeNo is not searched.
                if (!string.IsNullOrEmpty(txtPhoneMobile_S.Text) || !string.IsNullOrWhiteSpace(txtPhoneMobile_S.Text))
                {
                    select += " and (CM.PhoneNo = @PhoneMobile or CM.MobileNo = @PhoneMobile) ";
                    filterParameters["@PhoneMobile"] = txtPhoneMobile_S.Text;
                }

                DbCommand dbCommand = _dbManager.CreateCommand(select, connection);
                // @OrgId and @LogUserId are added for both selects, even though only the second
                // select refers to them.
                AddParameter(dbCommand, "@OrgId", OrgId);
                AddParameter(dbCommand, "@LogUserId", LogUserId);
                foreach (KeyValuePair<string, object> filterParameter in filterParameters)
                {
                    AddParameter(dbCommand, filterParameter.Key, filterParameter.Value);
                }
                DbDataAdapter NewAdapter = _dbManager.CreateDataAdapter(dbCommand);
                DataTable NewTable = new DataTable();
                NewAdapter.Fill(NewTable);
                connection.Close();
                // IsVerified is added before binding, so the grid makes a column for it (a column
                // added after binding gets no grid column under Mono); the highlighting loop below
                // reads it by name.
                NewTable.Columns.Add("IsVerified", typeof(string));
                dgvCandidate.DataSource = NewTable;

                // Recomputes a checksum string for each fetched row and compares it with the
                // stored CRC column, writing Verified or Not Verified into IsVerified.
                foreach (DataRow drnCandidate in NewTable.Rows)
                {
                    string instituteId = drnCandidate["InstituteId"].ToString();
                    string candidateName = drnCandidate["Candidate Name"].ToString();
                    string rollNo = drnCandidate["Roll No."].ToString();
                    string barcodeNo = drnCandidate["Barcode No."].ToString();
                    string dob = drnCandidate["Date of Birth"].ToString();
                    string phoneNo = drnCandidate["Phone No."].ToString();
                    string mobileNo = drnCandidate["Mobile No."].ToString();
                    string alternativeNo = drnCandidate["Alternative No."].ToString();
                    string address = drnCandidate["Address"].ToString();
                    string countryId = drnCandidate["CountryId"].ToString();
                    string stateId = drnCandidate["StateId"].ToString();
                    string cityId = drnCandidate["CityId"].ToString();
                    string email = drnCandidate["Email"].ToString();
                    string cast = drnCandidate["Cast"].ToString();
                    string category = drnCandidate["Category"].ToString();
                    string disability = drnCandidate["Disability"].ToString();
                    string regNo = drnCandidate["Registration No."].ToString();
                    string dateOfReg = drnCandidate["Date of Registration"].ToString();
                    string appNo = drnCandidate["Application No."].ToString();
                    string dateOfApp = drnCandidate["Date of Application"].ToString();
                    string dateOfSSC = drnCandidate["Date of SSC"].ToString();
                    string dateOfHSC = drnCandidate["Date of HSC"].ToString();
                    string dateOfGrad = drnCandidate["Date of Graduation"].ToString();
                    string dateOfPG = drnCandidate["Date of Post Graduation"].ToString();
                    string qualification1 = drnCandidate["Qualification1"].ToString();
                    string qualification2 = drnCandidate["Qualification2"].ToString();
                    string qualification3 = drnCandidate["Qualification3"].ToString();
                    string qualification4 = drnCandidate["Qualification4"].ToString();
                    string batchId = drnCandidate["Batch ID"].ToString();
                    string createdByCand = drnCandidate["CreatedBy"].ToString();
                    string createdDateCand = drnCandidate["CreatedDate"].ToString();
                    string orgId = drnCandidate["OrganizationId"].ToString();
                    string createdIpLastCand = drnCandidate["Created_IP_Last"].ToString();
                    string updatedByCand = drnCandidate["UpdatedBy"].ToString();
                    string updatedDateCand = drnCandidate["UpdatedDate"].ToString();
                    string updatedIpLastCand = drnCandidate["Updated_IP_Last"].ToString();
                    string crcCand = drnCandidate["CRC"].ToString();

                    // Each field is checksummed separately from the string its value gives through
                    // ToString. A null field therefore contributes the checksum of an empty
                    // string, and any change in how a date value prints changes that field's
                    // checksum.
                    string CRCinstituteId = CrcUtility.CalculateCRC(instituteId);
                    string CRCcandidateName = CrcUtility.CalculateCRC(candidateName);
                    string CRCrollNo = CrcUtility.CalculateCRC(rollNo);
                    string CRCbarcodeNo = CrcUtility.CalculateCRC(barcodeNo);
                    string CRCdob = CrcUtility.CalculateCRC(dob);
                    string CRCphoneNo = CrcUtility.CalculateCRC(phoneNo);
                    string CRCmobileNo = CrcUtility.CalculateCRC(mobileNo);
                    string CRCalternativeNo = CrcUtility.CalculateCRC(alternativeNo);
                    string CRCaddress = CrcUtility.CalculateCRC(address);
                    string CRCcountryId = CrcUtility.CalculateCRC(countryId);
                    string CRCstateId = CrcUtility.CalculateCRC(stateId);
                    string CRCcityId = CrcUtility.CalculateCRC(cityId);
                    string CRCemail = CrcUtility.CalculateCRC(email);
                    string CRCcast = CrcUtility.CalculateCRC(cast);
                    string CRCcategory = CrcUtility.CalculateCRC(category);
                    string CRCdisability = CrcUtility.CalculateCRC(disability);
                    string CRCregNo = CrcUtility.CalculateCRC(regNo);
                    string CRCdateOfReg = CrcUtility.CalculateCRC(dateOfReg);
                    string CRCappNo = CrcUtility.CalculateCRC(appNo);
                    string CRCdateOfApp = CrcUtility.CalculateCRC(dateOfApp);
                    string CRCdateOfSSC = CrcUtility.CalculateCRC(dateOfSSC);
                    string CRCdateOfHSC = CrcUtility.CalculateCRC(dateOfHSC);
                    string CRCdateOfGrad = CrcUtility.CalculateCRC(dateOfGrad);
                    string CRCdateOfPG = CrcUtility.CalculateCRC(dateOfPG);
                    string CRCqualification1 = CrcUtility.CalculateCRC(qualification1);
                    string CRCqualification2 = CrcUtility.CalculateCRC(qualification2);
                    string CRCqualification3 = CrcUtility.CalculateCRC(qualification3);
                    string CRCqualification4 = CrcUtility.CalculateCRC(qualification4);
                    string CRCbatchId = CrcUtility.CalculateCRC(batchId);
                    string CRCcreatedBy = CrcUtility.CalculateCRC(createdByCand);
                    string CRCcreatedDate = CrcUtility.CalculateCRC(createdDateCand);
                    string CRCOrgId = CrcUtility.CalculateCRC(orgId);
                    string CRCcreatedIpLast = CrcUtility.CalculateCRC(createdIpLastCand);
                    string CRCupdatedBy = CrcUtility.CalculateCRC(updatedByCand);
                    string CRCupdatedDate = CrcUtility.CalculateCRC(updatedDateCand);
                    string CRCupdatedIp = CrcUtility.CalculateCRC(updatedIpLastCand);

                    // The 36 per-field checksums are joined with commas in this fixed order, which
                    // differs from the select's column order: graduation date comes before SSC,
                    // and institute and batch come near the end. A row verifies only when its
                    // stored CRC equals this exact string, so reordering, adding or dropping a
                    // field changes the result for every row.
                    string CRCcombCandidate = String.Join(",",
                        CRCcandidateName, CRCrollNo, CRCdob, CRCphoneNo, CRCmobileNo, CRCalternativeNo, CRCaddress,
                        CRCcountryId, CRCstateId, CRCcityId, CRCemail, CRCcast, CRCcategory, CRCdisability, CRCdateOfGrad,
                        CRCdateOfSSC, CRCdateOfHSC, CRCdateOfPG, CRCqualification1, CRCqualification2, CRCqualification3,
                        CRCqualification4, CRCregNo, CRCappNo, CRCbarcodeNo, CRCdateOfReg, CRCdateOfApp, CRCinstituteId,
                        CRCbatchId, CRCcreatedBy, CRCcreatedDate, CRCOrgId, CRCcreatedIpLast, CRCupdatedBy,
                        CRCupdatedDate, CRCupdatedIp
                    );

                    // Rows with an empty or null stored CRC are skipped, so IsVerified stays
                    // DBNull and they are not counted. The highlight loop below reads that DBNull
                    // as an empty string, so these rows are not colored either.
                    if (!string.IsNullOrEmpty(crcCand))
                    {
                        if (CRCcombCandidate == crcCand)
                        {
                            drnCandidate["IsVerified"] = "Verified";
                        }
                        else
                        {
                            drnCandidate["IsVerified"] = "Not Verified";
                            notVerifiedCanCount++;
                        }
                    }
                }
                foreach (DataGridViewRow row in dgvCandidate.Rows)
                {
                    // Only the exact text "Not Verified" turns a row red with white text.
                    if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                    {
                        row.DefaultCellStyle.BackColor = Color.Red;
                        row.DefaultCellStyle.ForeColor = Color.White;
                    }
                }

                lblNotVerifiedCanCount.Text = notVerifiedCanCount.ToString();
                // The button and the count label appear only when at least one row failed the
                // check; with a count of zero both are hidden.
                btnNotVerifiedCan.Visible = notVerifiedCanCount > 0;
                lblNotVerifiedCanCount.Visible = notVerifiedCanCount > 0;

                // Makes sure the extra columns are added once. The select yields 42 columns and
                // IsVerified makes 43, so a freshly bound grid has 43. After the checkbox and two
                // button columns are inserted it has 46, and those unbound columns stay on later
                // loads, keeping the count above 43. Adding a column to the select moves this
                // threshold.
                if (dgvCandidate.Columns.Count <= 43)
                {
                    checkboxColumn = new DataGridViewCheckBoxColumn();
                    checkboxColumn.HeaderText = "";
                    checkboxColumn.Width = 30;
                    checkboxColumn.Name = "checkBoxColumn";
                    checkboxColumn.ReadOnly = false;
                    // Inserted at index 0, with the two button columns at 1 and 2, so these three
                    // columns lead every row.
                    dgvCandidate.Columns.Insert(0, checkboxColumn);

                    // The header checkbox is looked up by Name, so a later pass through this block
                    // does not add a second control or subscribe the paint, width and scroll
                    // handlers again.
                    if (dgvCandidate.Controls.Find("headerCheckBox", true).Length == 0)
                    {
                        CheckBox headerCheckBox = new CheckBox();
                        headerCheckBox.Name = "headerCheckBox";
                        headerCheckBox.Size = new Size(15, 15);
                        // The CheckBox here is a local variable. After Add, the grid's Controls
                        // collection holds it, and HeaderCheckBox_CheckedChanged reaches it
                        // through sender.
                        headerCheckBox.CheckedChanged += HeaderCheckBox_CheckedChanged;
                        dgvCandidate.Controls.Add(headerCheckBox);
                        dgvCandidate.CellPainting += dgvCandidate_CellPainting;
                        dgvCandidate.ColumnWidthChanged += dgvCandidate_ColumnWidthChanged;
                        dgvCandidate.Scroll += dgvCandidate_Scroll;
                    }

                    DataGridViewButtonColumn updateCndtBtn = new DataGridViewButtonColumn();
                    updateCndtBtn.HeaderText = "Update";
                    updateCndtBtn.Text = "Update";
                    // UseColumnTextForButtonValue makes every button show "Update" rather than a
                    // cell value. The column is later found by its Name, UpdateCndt.
                    updateCndtBtn.UseColumnTextForButtonValue = true;
                    updateCndtBtn.Width = 80;
                    updateCndtBtn.Name = "UpdateCndt";
                    dgvCandidate.Columns.Insert(1, updateCndtBtn);

                    DataGridViewButtonColumn deleteCndtBtn = new DataGridViewButtonColumn();
                    deleteCndtBtn.HeaderText = "Delete";
                    deleteCndtBtn.Text = "Delete";
                    deleteCndtBtn.UseColumnTextForButtonValue = true;
                    deleteCndtBtn.Width = 80;
                    deleteCndtBtn.Name = "RmvCndt";
                    dgvCandidate.Columns.Insert(2, deleteCndtBtn);
                }

                // Every column except the selection checkbox is set read-only, so the checkbox is
                // the only cell a user can change.
                foreach (DataGridViewColumn column in dgvCandidate.Columns)
                {
                    if (column.Name != "checkBoxColumn")
                    {
                        column.ReadOnly = true;
                    }
                }

                // Widths are set by column name, and these names are the aliases in the select.
                // Indexing a name that no longer exists throws, which ends the method in the catch
                // below with the grid already bound.
                dgvCandidate.Columns["UpdateCndt"].Width = 80;
                dgvCandidate.Columns["RmvCndt"].Width = 80;
                dgvCandidate.Columns["Candidate Name"].Width = 200;
                dgvCandidate.Columns["Roll No."].Width = 80;
                dgvCandidate.Columns["Date of Birth"].Width = 100;
                dgvCandidate.Columns["Registration No."].Width = 100;
                dgvCandidate.Columns["Date of Registration"].Width = 120;
                dgvCandidate.Columns["Application No."].Width = 100;
                dgvCandidate.Columns["Date of Application"].Width = 120;
                dgvCandidate.Columns["Phone No."].Width = 100;
                dgvCandidate.Columns["Mobile No."].Width = 100;
                dgvCandidate.Columns["Alternative No."].Width = 100;
                dgvCandidate.Columns["Address"].Width = 180;
                dgvCandidate.Columns["Country"].Width = 100;
                dgvCandidate.Columns["State"].Width = 100;
                dgvCandidate.Columns["City"].Width = 100;
                dgvCandidate.Columns["Email"].Width = 150;
                dgvCandidate.Columns["Cast"].Width = 80;
                dgvCandidate.Columns["Category"].Width = 100;
                dgvCandidate.Columns["Disability"].Width = 100;
                dgvCandidate.Columns["Date of SSC"].Width = 120;
                dgvCandidate.Columns["Date of HSC"].Width = 120;
                dgvCandidate.Columns["Date of Graduation"].Width = 120;
                dgvCandidate.Columns["Date of Post Graduation"].Width = 120;
                dgvCandidate.Columns["Qualification1"].Width = 120;
                dgvCandidate.Columns["Qualification2"].Width = 120;
                dgvCandidate.Columns["Qualification3"].Width = 120;
                dgvCandidate.Columns["Qualification4"].Width = 120;
                dgvCandidate.Columns["Barcode No."].Width = 100;
                dgvCandidate.Columns["Institute Name"].Width = 300;

                // Id and audit columns are hidden rather than removed, so their cells stay
                // readable. DeleteSelectedCandidates reads the hidden ID cell of each selected
                // row.
                if (dgvCandidate.Columns.Contains("ID")) { dgvCandidate.Columns["ID"].Visible = false; }
                if (dgvCandidate.Columns.Contains("CountryId")) { dgvCandidate.Columns["CountryId"].Visible = false; }
                if (dgvCandidate.Columns.Contains("StateId")) { dgvCandidate.Columns["StateId"].Visible = false; }
                if (dgvCandidate.Columns.Contains("CityId")) { dgvCandidate.Columns["CityId"].Visible = false; }
                if (dgvCandidate.Columns.Contains("InstituteId")) { dgvCandidate.Columns["InstituteId"].Visible = false; }
                if (dgvCandidate.Columns.Contains("OrganizationId")) { dgvCandidate.Columns["OrganizationId"].Visible = false; }
                if (dgvCandidate.Columns.Contains("CreatedBy")) { dgvCandidate.Columns["CreatedBy"].Visible = false; }
                if (dgvCandidate.Columns.Contains("CreatedDate")) { dgvCandidate.Columns["CreatedDate"].Visible = false; }
                if (dgvCandidate.Columns.Contains("UpdatedBy")) { dgvCandidate.Columns["UpdatedBy"].Visible = false; }
                if (dgvCandidate.Columns.Contains("UpdatedDate")) { dgvCandidate.Columns["UpdatedDate"].Visible = false; }
                if (dgvCandidate.Columns.Contains("Created_IP_Last")) { dgvCandidate.Columns["Created_IP_Last"].Visible = false; }
                if (dgvCandidate.Columns.Contains("Updated_IP_Last")) { dgvCandidate.Columns["Updated_IP_Last"].Visible = false; }
                if (dgvCandidate.Columns.Contains("CRC")) { dgvCandidate.Columns["CRC"].Visible = false; }
                if (dgvCandidate.Columns.Contains("IsVerified")) { dgvCandidate.Columns["IsVerified"].Visible = false; }
            }
            catch (Exception ex)
            {
                // Errors are logged with the method name, form name and line number, and nothing
                // is shown to the user. Anything done before the failure, such as binding the
                // grid, stays in place.
                string methodName = MethodBase.GetCurrentMethod().Name;
                int currentLine = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, currentLine);
            }
        }

        /// <summary>
        /// Clears the count, reloads with the current filters, and records a Search activity only
        /// when the grid ends up with at least one row.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            notVerifiedCanCount = 0;
            LoadCandidateData();
            if (dgvCandidate.Rows.Count > 0)
            {
                _activityLogger.LogActivity("Search", "Candidate Master", LogUserId);
            }
        }

        /// <summary>
        /// Builds an Image from encoded image bytes, such as those LoadImage reads. The stream is
        /// not disposed here because a Bitmap made from a stream keeps reading from that stream for
        /// the Bitmap's lifetime.
        /// </summary>
        public Image ByteToImage(byte[] imageBytes)
        {
            MemoryStream ms = new MemoryStream(imageBytes, 0, imageBytes.Length);
            ms.Write(imageBytes, 0, imageBytes.Length);
            Image image = new Bitmap(ms);
            return image;
        }

        /// <summary>
        /// Runs the given query and shows the first column of each result row as an image: in
        /// pbPhoto when img is "Photo", or in pbSign when img is "Sign". Any other img value reads
        /// the rows but shows nothing. When several rows come back, each replaces the last, so the
        /// final row's image stays.
        /// </summary>
        private void LoadImage(string query, string img)
        {
            try
            {
                DbConnecton();
                DbCommand cmd = _dbManager.CreateCommand(query, connection);
                IDataReader rdr = cmd.ExecuteReader();

                try
                {
                    while (rdr.Read())
                    {
                        // The cast throws when the column is DBNull or not a byte array, and
                        // ByteToImage throws on bytes that are not an image. The inner catch then
                        // clears the chosen picture box.
                        byte[] imageData = (byte[])rdr[0];
                        if (img == "Photo")
                        {
                            pbPhoto.Image = ByteToImage(imageData);
                        }
                        else if (img == "Sign")
                        {
                            pbSign.Image = ByteToImage(imageData);
                        }
                    }
                }
                catch
                {
                    if (img == "Photo")
                    {
                        pbPhoto.Image = null;
                    }
                    else if (img == "Sign")
                    {
                        pbSign.Image = null;
                    }
                    rdr.Close();
                    connection.Close();
                }
                rdr.Close();
                connection.Close();
            }
            catch
            {
                // A failure opening the connection or running the query lands here, and both
                // picture boxes keep their current images.
                connection.Close();
            }
        }

        /// <summary>
        /// Soft-deletes the candidates in selectedRows after a single confirmation. A first pass
        /// collects roll numbers that have rows in OMR_Scanned_Answer, so the confirmation can name
        /// them. A second pass, run only on Yes, marks those answer rows and the candidate row as
        /// deleted. No table row is removed; each gets DeleteStatus 1 with a date and the deleting
        /// user.
        /// </summary>
        private void DeleteSelectedCandidates(List<DataGridViewRow> selectedRows)
        {
            try
            {
                DbConnecton();

                // Roll numbers with answer data, listed in the warning. A roll number appears once
                // for each selected row that has data.
                List<string> rollNosWithData = new List<string>();
                int canId = 0;
                string rollNo = null;
                string instituteName = null;
                int instituteId = 0;
                foreach (DataGridViewRow row in selectedRows)
                {
                    // The ID cell holds the candidate's key from the hidden ID column. A row whose
                    // cell cannot be converted throws here, and the catch ends the whole delete.
                    canId = Convert.ToInt32(row.Cells["ID"].Value.ToString());
                    rollNo = row.Cells["Roll No."].Value.ToString();
                    instituteName = row.Cells["Institute Name"].Value.ToString();
                    // A candidate whose institute id is not found (GetInstId gives -1) is skipped
                    // in both passes and is never deleted.
                    instituteId = GetInstId(canId);

                    if (instituteId <= 0)
                    {
                        MessageBox.Show($"Institute ID not found for {instituteName}. Skipping deletion.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        continue;
                    }

                    // GetInstId runs between these queries, so the connection state is checked on
                    // every row before the next query uses it.
                    if (connection.State != ConnectionState.Open)
                        connection.Open();

                    string cmdOrg = "SELECT OrganizationId FROM Candidate_Master WHERE id = @Cntdid";
                    DbCommand cmmdOrg = _dbManager.CreateCommand(cmdOrg, connection);
                    AddParameter(cmmdOrg, "@Cntdid", canId);
                    object orgCan = cmmdOrg.ExecuteScalar();
                    // The candidate's own OrganizationId scopes the answer lookup. When no
                    // candidate row is found, ExecuteScalar gives null and orgId becomes 0.
                    int orgId = orgCan != null ? Convert.ToInt32(orgCan) : 0;

                    // This first count has no DeleteStatus condition, so answer rows that are
                    // already soft-deleted still put the roll number into the warning.
                    string checkQuery = @"SELECT COUNT(*) FROM OMR_Scanned_Answer 
                                  WHERE RollNo = @RollNo AND InstId = @InstId AND OrganizationId=@OrgId";

                    DbCommand checkQryCmd = _dbManager.CreateCommand(checkQuery, connection);
                    AddParameter(checkQryCmd, "@RollNo", rollNo);
                    AddParameter(checkQryCmd, "@InstId", instituteId);
                    AddParameter(checkQryCmd, "@OrgId", orgId);

                    // Any count above zero adds the roll number to the warning list.
                    int count = Convert.ToInt32(checkQryCmd.ExecuteScalar());

                    if (count > 0)
                    {
                        rollNosWithData.Add(rollNo);
                    }
                }

                DialogResult result;
                if (rollNosWithData.Count > 0)
                {
                    // For example, selected rows with roll numbers 101 and 205 that both have data
                    // give "Candidates 101, 205 have related data which will be lost..." in the
                    // prompt.
                    string rollNosMessage = string.Join(", ", rollNosWithData);
                    result = MessageBox.Show($"Candidates {rollNosMessage} have related data which will be lost. Are you sure you want to delete these candidates?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                else
                {
                    result = MessageBox.Show("Are you sure you want to delete these candidates?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }

                // Any answer other than Yes ends the method with no rows changed.
                if (result == DialogResult.Yes)
                {
                    foreach (DataGridViewRow row in selectedRows)
                    {
                        canId = Convert.ToInt32(row.Cells["ID"].Value.ToString());
                        rollNo = row.Cells["Roll No."].Value.ToString();
                        instituteName = row.Cells["Institute Name"].Value.ToString();
                        // The institute id and organization id are read again rather than kept
                        // from the first pass, so this pass works from the database values as they
                        // are now.
                        instituteId = GetInstId(canId);

                        if (instituteId <= 0)
                        {
                            MessageBox.Show($"Institute ID not found for {instituteName}. Skipping deletion.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            continue;
                        }

                        if (connection.State != ConnectionState.Open)
                            connection.Open();

                        string cmdOrg = "SELECT OrganizationId FROM Candidate_Master WHERE id = @Cntdid";
                        DbCommand cmmdOrg = _dbManager.CreateCommand(cmdOrg, connection);
                        AddParameter(cmmdOrg, "@Cntdid", canId);
                        object orgCan = cmmdOrg.ExecuteScalar();
                        int orgId = orgCan != null ? Convert.ToInt32(orgCan) : 0;

                        // This count adds DeleteStatus = 0, so the answer update below runs only
                        // when the candidate still has live answer rows.
                        string checkQuery = @"SELECT COUNT(*) FROM OMR_Scanned_Answer 
                                      WHERE RollNo = @RollNo AND InstId = @InstId AND OrganizationId=@OrgId AND DeleteStatus = 0";

                        DbCommand checkQryCmd = _dbManager.CreateCommand(checkQuery, connection);
                        AddParameter(checkQryCmd, "@RollNo", rollNo);
                        AddParameter(checkQryCmd, "@InstId", instituteId);
                        AddParameter(checkQryCmd, "@OrgId", orgId);

                        int count = Convert.ToInt32(checkQryCmd.ExecuteScalar());

                        if (count > 0)
                        {
                            string canQuery = @"UPDATE OMR_Scanned_Answer 
                                          SET DeleteStatus = 1,DeletedDate = @Ddate, DeletedBy = @Dby
                                          WHERE RollNo = @RollNo AND InstId = @InstId AND OrganizationId=@OrgId";

                            DbCommand delCanCmd = _dbManager.CreateCommand(canQuery, connection);
                            AddParameter(delCanCmd, "@RollNo", rollNo);
                            AddParameter(delCanCmd, "@InstId", instituteId);
                            // Local time is passed as text in year-month-day order with a 24-hour
                            // clock, so five past two in the afternoon ends in 14:05:00.
                            AddParameter(delCanCmd, "@Ddate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            AddParameter(delCanCmd, "@Dby", LogUserId);
                            AddParameter(delCanCmd, "@OrgId", orgId);
                            delCanCmd.ExecuteNonQuery();
                        }

                        // The candidate row is matched on both its id and the organization read
                        // above. With orgId 0 from a missing row, no row is updated.
                        string canCndtQuery = @"UPDATE Candidate_Master 
                                          SET DeleteStatus = 1, DeletedDate = @Ddate, DeletedBy = @Dby
                                          WHERE id = @Cntdid AND OrganizationId = @OrgId";
                        DbCommand delCndtCmd = _dbManager.CreateCommand(canCndtQuery, connection);
                        AddParameter(delCndtCmd, "@Ddate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        AddParameter(delCndtCmd, "@Dby", LogUserId);
                        AddParameter(delCndtCmd, "@OrgId", orgId);
                        AddParameter(delCndtCmd, "@Cntdid", canId);
                        // Statements run one after another on the shared connection. If a later
                        // row throws, the rows already processed keep their changes.
                        delCndtCmd.ExecuteNonQuery();
                    }
                    connection.Close();
                    string deleteMessage = $"{selectedRows.Count} candidates deleted successfully.";
                    string deleteTitle = "Deleted Successfully";
                    MessageBoxButtons deleteButton = MessageBoxButtons.OK;
                    var deleteResult = MessageBox.Show(deleteMessage, deleteTitle, deleteButton, MessageBoxIcon.Information);

                    // Reloads the grid, whose selects exclude DeleteStatus 1 rows, then refills
                    // the country, candidate search and institute combos.
                    LoadCandidateData();
                    FillCountryCmb();
                    FillCandidateSearchCmb();
                    FillInstitutecmb();
                }
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int currentLine = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, currentLine);
            }
        }
    }
}
