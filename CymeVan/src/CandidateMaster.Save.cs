/*
 * Validates a candidate entry form and then saves it to Candidate_Master, either as a new row or
 * as an update to an existing one. Checks run in a fixed order, and the first failing rule shows a
 * warning dialog and stops the save. After validation the chosen institute's organisation is
 * looked up, every saved value is hashed with CrcUtility, and the hashes are joined into one CRC
 * string stored with the row. The mode is chosen by the text of lblTaskCandidate. The update path
 * also reads the row's original creation fields so they can be hashed. A successful save clears
 * the image paths and the edit panel, shows the candidate list again and reloads the grid.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using AForge.Imaging.Filters;

namespace CymeVan;

public partial class CandidateMaster : Form
{
    /// <summary>
    /// Handles the save button. It reads form controls and the form-level fields PhotoPath,
    /// SignPath, CndtId, LogUserId and ipAddress, and uses the shared connection and _dbManager.
    /// Nothing is written to the database until every check has passed. Each failed check returns
    /// early without changing the form. Any exception is caught at the bottom and reported as a
    /// generic failure.
    /// </summary>
    private void btnSaveNew_Click(object sender, EventArgs e)
    {
        try
        {
            // This combined test is true only when all of these fields are empty at the same time,
            // so a partly filled form passes it and is caught by the single-field checks below. A
            // combo box counts as unset when its text is empty, nothing is selected, or its
            // selected value is "0". The SelectedIndex test comes first, so SelectedValue is read
            // only when an item is selected. Email here is tested only with IsNullOrEmpty.
            if ((string.IsNullOrEmpty(txtCandidatename.Text) || string.IsNullOrWhiteSpace(txtCandidatename.Text)) &&
                (string.IsNullOrEmpty(txtRollNo.Text) || string.IsNullOrWhiteSpace(txtRollNo.Text)) &&
                (string.IsNullOrEmpty(txtPhoneNo.Text) || string.IsNullOrWhiteSpace(txtPhoneNo.Text)) &&
                string.IsNullOrEmpty(txtEmail.Text) &&
                (string.IsNullOrEmpty(cmbCountry.Text) || cmbCountry.SelectedIndex == -1 || cmbCountry.SelectedValue.ToString() == "0") &&
                (string.IsNullOrEmpty(cmbState.Text) || cmbState.SelectedIndex == -1 || cmbState.SelectedValue.ToString() == "0") &&
                (string.IsNullOrEmpty(cmbCity.Text) || cmbCity.SelectedIndex == -1 || cmbCity.SelectedValue.ToString() == "0") &&
                (string.IsNullOrEmpty(cmbInstitute.Text) || cmbInstitute.SelectedIndex == -1 || cmbInstitute.SelectedValue.ToString() == "0") &&
                (string.IsNullOrEmpty(txtBatchid.Text) || string.IsNullOrWhiteSpace(txtBatchid.Text)))
            {
                string msg = "Fill all the required fields.";
                string caption = "Missing Information";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Exclamation);

                return;
            }
            // The single-field checks run in this order: name, institute, batch ID, roll number,
            // date of birth, phone, mobile, alternative number, email, country, state, city. Only
            // the first failure is reported, so the user fixes one field at a time.
            if (string.IsNullOrEmpty(txtCandidatename.Text) || string.IsNullOrWhiteSpace(txtCandidatename.Text))
            {
                string msg = "Please enter the Candidate name.";
                string caption = "Enter Last Name";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Exclamation);

                return;
            }
            // The organisation lookup and the duplicate checks later convert
            // cmbInstitute.SelectedValue, so they depend on this check passing.
            if (string.IsNullOrEmpty(cmbInstitute.Text) || cmbInstitute.SelectedIndex == -1 || cmbInstitute.SelectedValue.ToString() == "0")
            {
                string msg = "Please select the institute.";
                string caption = "Select Institute";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Exclamation);

                return;
            }
            if (string.IsNullOrEmpty(txtBatchid.Text) || string.IsNullOrWhiteSpace(txtBatchid.Text))
            {
                string msg = "Please enter the Batch ID.";
                string caption = "Enter Batch ID";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Exclamation);

                return;
            }
            if (string.IsNullOrEmpty(txtRollNo.Text) || string.IsNullOrWhiteSpace(txtRollNo.Text))
            {
                string msg = "Please enter the roll number.";
                string caption = "Enter Roll Number";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Exclamation);

                return;
            }
            if (dtpDOB.Value < DateTime.MinValue)
            {
                string msg = "Please enter the date of birth.";
                string caption = "Enter Date of Birth";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Exclamation);

                return;
            }
            if (string.IsNullOrEmpty(txtPhoneNo.Text) || string.IsNullOrWhiteSpace(txtPhoneNo.Text))
            {
                string msg = "Please enter the phone number.";
                string caption = "Enter Phone Number";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Exclamation);

                return;
            }
            // A non-empty phone number must also pass ValidatePhoneNumber. That rule is defined
            // elsewhere on the form, and failing it blocks the save.
            if (!ValidatePhoneNumber(txtPhoneNo.Text))
            {
                string msg = "Please enter a valid phone number.";
                string caption = "Valid Phone Number";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Exclamation);

                return;
            }
            // The mobile number is optional. An empty box skips validation, while any text in it
            // must pass the same ValidatePhoneNumber rule as the main phone.
            if (!string.IsNullOrEmpty(txtMobileNo.Text) || !string.IsNullOrWhiteSpace(txtMobileNo.Text))
            {
                if (!ValidatePhoneNumber(txtMobileNo.Text))
                {
                    string msg = "Please enter a valid mobile number.";
                    string caption = "Valid Mobile Number";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    DialogResult result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Exclamation);

                    return;
                }
            }
            // The alternative number follows the same optional rule as the mobile number: it is
            // checked only when the box holds text.
            if (!string.IsNullOrEmpty(txtAlt_No.Text) || !string.IsNullOrWhiteSpace(txtAlt_No.Text))
            {
                if (!ValidatePhoneNumber(txtAlt_No.Text))
                {
                    string msg = "Please enter a valid alternative number.";
                    string caption = "Valid Alternative Number";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    DialogResult result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Exclamation);

                    return;
                }
            }
            if (string.IsNullOrEmpty(txtEmail.Text) || string.IsNullOrWhiteSpace(txtEmail.Text))
            {
                string msg = "Please enter the email.";
                string caption = "Enter Email";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Exclamation);

                return;
            }
            // The email must be present, as checked just above, and must also pass
            // IsValidEmailAddress.
            if (IsValidEmailAddress(txtEmail.Text) == false)
            {
                string msg = "Please enter a valid email.";
                string caption = "Valid Email";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Exclamation);

                return;
            }
            // Country, state and city use the same unset test as the institute: empty text, no
            // selection, or a selected value of "0".
            if (string.IsNullOrEmpty(cmbCountry.Text) || cmbCountry.SelectedIndex == -1 || cmbCountry.SelectedValue.ToString() == "0")
            {
                string msg = "Please select the country.";
                string caption = "Select Country";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Exclamation);

                return;
            }
            if (string.IsNullOrEmpty(cmbState.Text) || cmbState.SelectedIndex == -1 || cmbState.SelectedValue.ToString() == "0")
            {
                string msg = "Please select the state.";
                string caption = "Select State";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Exclamation);

                return;
            }
            if (string.IsNullOrEmpty(cmbCity.Text) || cmbCity.SelectedIndex == -1 || cmbCity.SelectedValue.ToString() == "0")
            {
                string msg = "Please select the city.";
                string caption = "Select City";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Exclamation);

                return;
            }
            // One timestamp is taken here and reused for the stored CreatedDate or UpdatedDate and
            // for its CRC slot. This keeps the hashed text identical to the saved text.
            DateTime DateOfLog = DateTime.Now;
            // The label text picks the mode. Only the exact strings "Create New Candidate" and
            // "Update Existing Candidate" lead to a save, and any other text falls through with
            // nothing written and no message.
            string taskCandidate = lblTaskCandidate.Text;

            // The connection is opened here only for the organisation lookup and is closed again
            // right after it.
            DbConnecton();
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            // Get OrganizationId based on InstituteId
            int selectedInId = Convert.ToInt32(cmbInstitute.SelectedValue);
            // The organisation is not entered by the user. It is taken from the selected
            // institute's row in Institute_Master.
            string orgQuery = "SELECT OrganizationId FROM Institute_Master WHERE Inid = @Inid";
            DbCommand orgCmd = _dbManager.CreateCommand(orgQuery, connection);
            AddParameter(orgCmd, "@Inid", selectedInId);
            object orgResult = orgCmd.ExecuteScalar();
            // ExecuteScalar returns null when no institute row matches, and then the organisation
            // falls back to 0. For example, an institute whose row holds OrganizationId 7 gives 7,
            // and an unknown institute ID gives 0, which is then stored and hashed as "0".
            int instituteOrgId = orgResult != null ? Convert.ToInt32(orgResult) : 0;

            // The connection is closed before the CRC work. DbConnecton is called again inside
            // each branch before its queries run.
            if (connection.State != ConnectionState.Closed)
            {
                connection.Close();
            }

            // These string snapshots are the exact texts that get hashed. They are built with the
            // same formatting as the values bound to the insert or update parameters, so each hash
            // matches what is stored.
            string sCandidatename = txtCandidatename.Text;
            string srollNo = txtRollNo.Text;
            // Dates are saved as text in day-month-year order with dashes. The same format string
            // is used for every date both here and in the parameters, so changing one place
            // without the other would break the match between stored value and hash.
            string sdob = dtpDOB.Value.ToString("dd-MM-yyyy");
            string sphoneNo = txtPhoneNo.Text;
            string smobileNo = txtMobileNo.Text;
            string saltNumber = txtAlt_No.Text;
            string saddress = txtAddress.Text;
            string scontry = cmbCountry.SelectedValue.ToString();
            string sstate = cmbState.SelectedValue.ToString();
            string scity = cmbCity.SelectedValue.ToString();
            string semail = txtEmail.Text;
            string scast = txtCast.Text;
            string scate = txtCategory.Text;
            string sdisab = txtDisability.Text;
            string sdateogra = dtpUG.Value.ToString("dd-MM-yyyy");
            string sdatessle = dtpSSE.Value.ToString("dd-MM-yyyy");
            string sdatehsle = dtpHSE.Value.ToString("dd-MM-yyyy");
            string sdatepg = dtpPG.Value.ToString("dd-MM-yyyy");
            string squa1 = txtQuali_1.Text;
            string squaltion2 = txtQuali_2.Text;
            string squaltion3 = txtQuali_3.Text;
            string squaltion4 = txtQuali_4.Text;
            string sregiNo = txtRegistrationNo.Text;
            string sappNo = txtApplicationNo.Text;
            string sbarcode = txtBarcodeNo.Text;
            string sdofRegi = dtpRegistrationDate.Value.ToString("dd-MM-yyyy");
            string sdofApp = dtpApplicationDate.Value.ToString("dd-MM-yyyy");
            string sInId = cmbInstitute.SelectedValue.ToString();
            string sBatchId = txtBatchid.Text;
            string orgId = instituteOrgId.ToString(); // Derived from InstituteId
            string sCby = LogUserId;
            // The creation timestamp uses a year-first format with a 24-hour time. This string is
            // both the stored CreatedDate or UpdatedDate and the input to its hash.
            string sCreatedDate = DateOfLog.ToString("yyyy-MM-dd HH:mm:ss");
            // These three locals stay empty, so their CRC slots hash empty text. They do not hash
            // the image bytes or the form's PhotoPath and SignPath fields, which differ from these
            // locals only by letter case.
            string photoPath = "";
            string signPath = "";
            string createdIpLast = "";

            // Each value is hashed on its own by CrcUtility.CalculateCRC, and the results are
            // joined below. A change to any single field changes only its own slot in the joined
            // string.
            string crcData = CrcUtility.CalculateCRC(sCandidatename);
            string crcrollNo = CrcUtility.CalculateCRC(srollNo);
            string crcdob = CrcUtility.CalculateCRC(sdob);
            string crcphoneNo = CrcUtility.CalculateCRC(sphoneNo);
            string crcmobileNo = CrcUtility.CalculateCRC(smobileNo);
            string crcalternumber = CrcUtility.CalculateCRC(saltNumber);
            string crcaddress = CrcUtility.CalculateCRC(saddress);
            string crccntry = CrcUtility.CalculateCRC(scontry);
            string crcstate = CrcUtility.CalculateCRC(sstate);
            string crccity = CrcUtility.CalculateCRC(scity);
            string crcemail = CrcUtility.CalculateCRC(semail);
            string crccast = CrcUtility.CalculateCRC(scast);
            string crccate = CrcUtility.CalculateCRC(scate);
            string crcdisab = CrcUtility.CalculateCRC(sdisab);
            string crcdateogra = CrcUtility.CalculateCRC(sdateogra);
            string crcdatessle = CrcUtility.CalculateCRC(sdatessle);
            string crcdatehsle = CrcUtility.CalculateCRC(sdatehsle);
            string crcdatepg = CrcUtility.CalculateCRC(sdatepg);
            string crcqua1 = CrcUtility.CalculateCRC(squa1);
            string crcqualtion2 = CrcUtility.CalculateCRC(squaltion2);
            string crcqualtion3 = CrcUtility.CalculateCRC(squaltion3);
            string crcqualtion4 = CrcUtility.CalculateCRC(squaltion4);
            string crcregiNo = CrcUtility.CalculateCRC(sregiNo);
            string crcappNo = CrcUtility.CalculateCRC(sappNo);
            string crcbarcode = CrcUtility.CalculateCRC(sbarcode);
            string crcdofRegi = CrcUtility.CalculateCRC(sdofRegi);
            string crcdofApp = CrcUtility.CalculateCRC(sdofApp);
            string crcInId = CrcUtility.CalculateCRC(sInId);
            string crcBatchId = CrcUtility.CalculateCRC(sBatchId);
            string crcCby = CrcUtility.CalculateCRC(sCby);
            string crcCreatedDate = CrcUtility.CalculateCRC(sCreatedDate);
            string crcorgId = CrcUtility.CalculateCRC(orgId);
            // ipAddress is the same form-level value stored in Created_IP_Last on insert and in
            // Updated_IP_Last on update.
            string crcIP_Add = CrcUtility.CalculateCRC(ipAddress);
            string crcphoto = CrcUtility.CalculateCRC(photoPath);
            string crcsign = CrcUtility.CalculateCRC(signPath);
            string crcCreated_IP_Last = CrcUtility.CalculateCRC(createdIpLast);
            // Joins the 36 hashes with commas in a fixed order: personal fields, dates,
            // qualifications, registration data, institute, batch, creator, timestamp,
            // organisation, IP, then the three empty-text slots. Since each position stands for
            // one field, reordering or adding entries changes the meaning of the stored CRC
            // string.
            string crcValue = string.Join(",", new string[]
            {
        crcData, crcrollNo, crcdob, crcphoneNo, crcmobileNo, crcalternumber, crcaddress, crccntry, crcstate,
        crccity, crcemail, crccast,crccate,crcdisab,crcdateogra,crcdatessle,crcdatehsle,crcdatepg,
            crcqua1, crcqualtion2, crcqualtion3, crcqualtion4,
            crcregiNo, crcappNo, crcbarcode, crcdofRegi, crcdofApp,crcInId,crcBatchId,crcCby,crcCreatedDate,crcorgId,crcIP_Add,crcphoto,crcsign,crcCreated_IP_Last
                });

            // Create path. It reads the chosen image files, rejects a duplicate roll number, then
            // inserts one row.
            if (taskCandidate == "Create New Candidate")
            {
                DbConnecton();
                byte[] photo = null;
                // The whole image file is read into memory as the photo blob. When no file was
                // chosen, photo stays null and is later stored as a database NULL.
                if (!string.IsNullOrEmpty(PhotoPath))
                {
                    FileStream fs = new FileStream(PhotoPath, FileMode.Open, FileAccess.Read);
                    BinaryReader br = new BinaryReader(fs);
                    photo = br.ReadBytes((int)fs.Length);
                }

                byte[] sign = null;
                // The signature image is read the same way as the photo. A null result means no
                // signature was chosen.
                if (!string.IsNullOrEmpty(SignPath))
                {
                    FileStream fs1 = new FileStream(SignPath, FileMode.Open, FileAccess.Read);
                    BinaryReader br1 = new BinaryReader(fs1);
                    sign = br1.ReadBytes((int)fs1.Length);
                }

                // Check for duplicate RollNo and InstituteId combination
                string checkDuplicateQuery = @"SELECT COUNT(*) FROM Candidate_Master 
                                      WHERE RollNo = @RollNo AND InstituteId = @InstId AND OrganizationId = @OrgId";
                // A candidate counts as a duplicate when the same roll number, institute and
                // organisation already exist together. Any match stops the save before the insert.
                DbCommand checkDuplicateCmd = _dbManager.CreateCommand(checkDuplicateQuery, connection);
                AddParameter(checkDuplicateCmd, "@RollNo", txtRollNo.Text);
                AddParameter(checkDuplicateCmd, "@InstId", cmbInstitute.SelectedValue);
                // The organisation is the chosen institute's, the one the insert below stores.
                AddParameter(checkDuplicateCmd, "@OrgId", instituteOrgId);
                int duplicateCount = 0;
                object countResult = checkDuplicateCmd.ExecuteScalar();
                // COUNT(*) normally returns one row. The null guard keeps the count at 0 if no
                // value comes back.
                if (countResult != null)
                {
                    duplicateCount = Convert.ToInt32(countResult);
                }
                if (duplicateCount > 0)
                {
                    string msg = "A candidate with the same roll number and institute already exists.";
                    string caption = "Duplicate Candidate";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    DialogResult result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                    string insert;
                    // The SQL text depends on the provider name. The SQLite form binds the image
                    // parameters directly. The other form is SQL Server syntax: it converts the
                    // images to varbinary(max) and uses a CASE so that a DBNull parameter stays
                    // NULL. Both forms bracket the Cast column name.
                    if (_dbManager.providerName == "System.Data.SQLite")
                    {
                         insert = @"insert into Candidate_Master(FullName,RollNo,DateOfBirth,PhoneNo,MobileNo,
                                            AlternativeNo,Address1,CountryId,StateId,CityId,Email,[Cast],Category,
                                            Disability,Photo,Sign,DateOfGraduation,DateOfSSE,DateofHSE,DateofPG,
                                            Qualification1,Qualification2,Qualification3,Qualification4,RegistrationNo
                                            ,ApplicationNo,Barcode,DateOfRegistration,DateOfApllication,CreatedDate,
                                             InstituteId,Createdby,Created_IP_Last,OrganizationId,BatchId,CRC)
                                            VALUES(@FullName,@RollNo,@dob,@phoneNo,@MobNo,@AltNo,
                                               @address1, @cnt,@st,@ct,@email,@cast,@Cat,@Disab,@Photo,@Sign,@DoG,@DoSSE,
                                                @DoHSE,@DoPG,@Qual1,@Qual2,@Qual3,@Qual4,@RegiNo,
                                                @AppNo,@Barcode,@DofRegi,@DofApp,@Created,@InstId,@Cby,@Created_IP_Last,
                                                @OrgId,@BatchId,@CRC)";
                    }
                    else
                    {
                        // The column list and parameter names must match the SQLite statement
                        // above, because a single set of AddParameter calls serves both
                        // statements.
                        insert = @"INSERT INTO Candidate_Master (FullName, RollNo, DateOfBirth, PhoneNo, MobileNo,
                                              AlternativeNo, Address1, CountryId, StateId, CityId, Email, [Cast], 
                                              Category, Disability,
                                              Photo, Sign, DateOfGraduation, DateOfSSE, DateofHSE, DateofPG,
                                              Qualification1, Qualification2, Qualification3, Qualification4, RegistrationNo,
                                              ApplicationNo, Barcode, DateOfRegistration, DateOfApllication, CreatedDate,
                                              InstituteId, Createdby, Created_IP_Last, OrganizationId, BatchId,CRC)
                                    VALUES (@FullName, @RollNo, @dob, @phoneNo, @MobNo, @AltNo, @address1, @cnt, @st,
                                            @ct, @email, @cast, @Cat, @Disab, 
                                            CASE WHEN @Photo IS NOT NULL THEN CONVERT(varbinary(max), @Photo) ELSE NULL END,
                                            CASE WHEN @Sign IS NOT NULL THEN CONVERT(varbinary(max), @Sign) ELSE NULL END,
                                            @DoG, @DoSSE, @DoHSE, @DoPG, @Qual1, @Qual2, @Qual3, @Qual4, @RegiNo, @AppNo,
                                            @Barcode,@DofRegi, @DofApp, @Created, @InstId, @Cby, 
                                            @Created_IP_Last, @OrgId, @BatchId,@CRC)";
                    }
                    // One parameter is added per placeholder, bound by name. Text boxes supply raw
                    // text, combo boxes supply their selected values, and dates use the same
                    // formatting as the hashed snapshots.
                    DbCommand cmd = _dbManager.CreateCommand(insert, connection);
                    AddParameter(cmd, "@FullName", txtCandidatename.Text);
                    AddParameter(cmd, "@RollNo", txtRollNo.Text);
                    AddParameter(cmd, "@dob", dtpDOB.Value.ToString("dd-MM-yyyy"));
                    AddParameter(cmd, "@phoneNo", txtPhoneNo.Text);
                    AddParameter(cmd, "@MobNo", txtMobileNo.Text);
                    AddParameter(cmd, "@AltNo", txtAlt_No.Text);
                    AddParameter(cmd, "@address1", txtAddress.Text);
                    AddParameter(cmd, "@cnt", cmbCountry.SelectedValue);
                    AddParameter(cmd, "@st", cmbState.SelectedValue);
                    AddParameter(cmd, "@ct", cmbCity.SelectedValue);
                    AddParameter(cmd, "@email", txtEmail.Text);
                    AddParameter(cmd, "@cast", txtCast.Text);
                    AddParameter(cmd, "@Cat", txtCategory.Text);
                    AddParameter(cmd, "@Disab", txtDisability.Text);
                    // ADO.NET expects DBNull.Value rather than null for a SQL NULL, so a missing
                    // image is passed as DBNull.Value.
                    AddParameter(cmd, "@Photo", (object)photo ?? DBNull.Value);
                    AddParameter(cmd, "@Sign", (object)sign ?? DBNull.Value);
                    AddParameter(cmd, "@DoG", dtpUG.Value.ToString("dd-MM-yyyy"));
                    AddParameter(cmd, "@DoSSE", dtpSSE.Value.ToString("dd-MM-yyyy"));
                    AddParameter(cmd, "@DoHSE", dtpHSE.Value.ToString("dd-MM-yyyy"));
                    AddParameter(cmd, "@DoPG", dtpPG.Value.ToString("dd-MM-yyyy"));
                    AddParameter(cmd, "@Qual1", txtQuali_1.Text);
                    AddParameter(cmd, "@Qual2", txtQuali_2.Text);
                    AddParameter(cmd, "@Qual3", txtQuali_3.Text);
                    AddParameter(cmd, "@Qual4", txtQuali_4.Text);
                    AddParameter(cmd, "@RegiNo", txtRegistrationNo.Text);
                    AddParameter(cmd, "@AppNo", txtApplicationNo.Text);
                    AddParameter(cmd, "@Barcode", txtBarcodeNo.Text);
                    AddParameter(cmd, "@DofRegi", dtpRegistrationDate.Value.ToString("dd-MM-yyyy"));
                    AddParameter(cmd, "@DofApp", dtpApplicationDate.Value.ToString("dd-MM-yyyy"));
                    // sCreatedDate is the same string already hashed into the CRC's timestamp
                    // slot.
                    AddParameter(cmd, "@Created", sCreatedDate);
                    AddParameter(cmd, "@InstId", cmbInstitute.SelectedValue);
                    AddParameter(cmd, "@Cby", LogUserId);
                    AddParameter(cmd, "@Created_IP_Last", ipAddress);
                    // This is the looked-up organisation and not a user choice. It is 0 when the
                    // institute had no matching row.
                    AddParameter(cmd, "@OrgId", instituteOrgId);
                    AddParameter(cmd, "@BatchId", txtBatchid.Text);
                    AddParameter(cmd, "@CRC", crcValue);
                    // If the insert throws, control jumps to the catch block. The success message
                    // and the form reset below then never run.
                    cmd.ExecuteNonQuery();
                    connection.Close();
                    string msg = "New candidate created.";
                    string caption = "Created";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    DialogResult result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Information);

                    // The activity log entry depends on the dialog returning OK.
                    if (result == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Save", "Candidate Master", LogUserId);
                    }
                    // Clearing the image paths stops the next save from reading the previous
                    // candidate's files again.
                    PhotoPath = "";
                    SignPath = "";  // Reset sign path
                    // Empties the entry panel, hides it and its overlay, and shows the list view
                    // controls again.
                    ClearCandidatepanel();
                    panelCandidate.Visible = false;
                    HideOverlay();
                    groupBox1.Visible = true;
                    btnImport.Visible = true;
                    btnExport.Visible = true;
                    dgvCandidate.Visible = true;
                    btnNotVerifiedCan.Visible = true;
                    lblNotVerifiedCanCount.Visible = true;

                    // Reloads the grid. It also refills the country, search and institute combos,
                    // which the update path does not do.
                    LoadCandidateData();
                    FillCountryCmb();
                    FillCandidateSearchCmb();
                    FillInstitutecmb();
                }
            }
            else if (taskCandidate == "Update Existing Candidate")
            {
                // Update path for the row whose id is CndtId. It mirrors the create path, with an
                // extra read of the row's original creation fields.
                DbConnecton();
                byte[] photo = null;
                if (!string.IsNullOrEmpty(PhotoPath))
                {
                    FileStream fs = new FileStream(PhotoPath, FileMode.Open, FileAccess.Read);
                    BinaryReader br = new BinaryReader(fs);
                    photo = br.ReadBytes((int)fs.Length);
                }

                byte[] sign = null;
                if (!string.IsNullOrEmpty(SignPath))
                {
                    FileStream fs1 = new FileStream(SignPath, FileMode.Open, FileAccess.Read);
                    BinaryReader br1 = new BinaryReader(fs1);
                    sign = br1.ReadBytes((int)fs1.Length);
                }
                // Check for duplicate RollNo and InstituteId combination
                string checkDuplicateQuery = @"SELECT COUNT(*) FROM Candidate_Master 
                                      WHERE RollNo = @RollNo AND InstituteId = @InstId AND Id != @Id";
                // The row being edited is excluded through Id != @Id, so saving a candidate with
                // its own unchanged roll number does not count as a duplicate.
                DbCommand checkDuplicateCmd = _dbManager.CreateCommand(checkDuplicateQuery, connection);
                AddParameter(checkDuplicateCmd, "@RollNo", txtRollNo.Text);
                AddParameter(checkDuplicateCmd, "@InstId", cmbInstitute.SelectedValue);
                AddParameter(checkDuplicateCmd, "@Id", CndtId);
                int duplicateCount = 0;
                object countResult = checkDuplicateCmd.ExecuteScalar();
                if (countResult != null)
                {
                    duplicateCount = Convert.ToInt32(countResult);
                }

                // CRC calculation - Fetch existing values
                string oldQuery = @"SELECT Createdby,CreatedDate,Created_IP_Last 
                                          FROM Candidate_Master 
                                          WHERE id = @id AND DeleteStatus = 0";
                // Reads the original creator, creation date and creation IP so the update CRC can
                // hash them. If no row with DeleteStatus 0 matches, or a column is NULL, the value
                // stays null and is hashed as empty text.
                string oldCreatedby = null, oldCreatedDate = null, oldCreated_IP_Last = null;
                using (DbCommand cmd = _dbManager.CreateCommand(oldQuery, connection))
                {
                    AddParameter(cmd, "@id", CndtId);
                    using (DbDataReader reader = _dbManager.CreateDataReader(cmd))
                    {
                        if (reader.Read())
                        {
                            oldCreatedby = reader[0] != DBNull.Value ? reader.GetString(0) : null;
                            oldCreatedDate = reader[1] != DBNull.Value ? reader.GetString(1) : null;
                            oldCreated_IP_Last = reader[2] != DBNull.Value ? reader.GetString(2) : null;
                        }
                    }
                }
                string crcoldcrtdby = CrcUtility.CalculateCRC(oldCreatedby ?? string.Empty);
                string crcoocrtdate = CrcUtility.CalculateCRC(oldCreatedDate ?? string.Empty);
                string crcoldCrtedIp = CrcUtility.CalculateCRC(oldCreated_IP_Last ?? string.Empty);
                // Builds the update CRC. The first 29 slots match the insert's. Then come the
                // original creator, original creation date, organisation and original creation IP,
                // and the last three slots hold the current user, timestamp and IP. The list has
                // 36 entries, the same count as on insert.
                string updatecrcValue = string.Join(",", new string[]
{
crcData, crcrollNo, crcdob, crcphoneNo, crcmobileNo, crcalternumber, crcaddress, crccntry, crcstate,
crccity, crcemail, crccast,crccate,crcdisab,crcdateogra,crcdatessle,crcdatehsle,crcdatepg,
crcqua1, crcqualtion2, crcqualtion3, crcqualtion4,
crcregiNo, crcappNo, crcbarcode, crcdofRegi, crcdofApp,crcInId,crcBatchId,crcoldcrtdby,crcoocrtdate,crcorgId,
crcoldCrtedIp,crcCby,crcCreatedDate,crcIP_Add
});


                // The duplicate result is acted on only after the CRC has been built. A duplicate
                // still leaves the row unchanged.
                if (duplicateCount > 0)
                {
                    string msg = "A candidate with the same roll number and institute already exists.";
                    string caption = "Duplicate Candidate";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    DialogResult result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Exclamation);
                    return;
                }
                else
                {
                // The SET list covers every editable column plus the update audit fields and CRC.
                // Createdby, CreatedDate and Created_IP_Last are never overwritten, which is why
                // their stored values can be re-read and hashed.
                string update = @"update Candidate_Master set
                                                FullName=@FullName,RollNo=@RollNo,
                                                BatchId=@BatchId,DateOfBirth=@dob,
                                               PhoneNo=@phoneNo,MobileNo=@MobNo,AlternativeNo=@AltNo,Address1=@address1,
                                                CountryId=@cnt,StateId=@st,CityId=@ct,Email=@email,
                                               [Cast]=@cast,Category=@Cat,Disability=@Disab,DateOfGraduation=@DoG,DateOfSSE=@DoSSE,
                                               DateofHSE=@DoHSE,DateofPG=@DoPG,Qualification1=@Qual1,Qualification2=@Qual2,
                                                Qualification3=@Qual3,Qualification4=@Qual4,
                                               RegistrationNo=@RegiNo,ApplicationNo=@AppNo,Barcode=@Barcode,
                                               DateOfRegistration=@DofRegi,DateOfApllication=@DofApp,UpdatedDate=@Updated,
                                                InstituteId=@InstId,UpdatedBy=@Uby,Updated_IP_Last=@Updated_IP_Last,
                                                OrganizationId=@OrgId,CRC=@CRC ";
                // Photo and Sign are added to the SET list only when a new file was chosen, so
                // existing images are kept otherwise. The parameters below are added under the
                // same tests, so every placeholder in the text has a matching parameter.
                if (!string.IsNullOrEmpty(PhotoPath))
                {
                    update = update + ",Photo=@Photo";
                }
                if (!string.IsNullOrEmpty(SignPath))
                {
                    update = update + ",Sign=@Sign";
                }
                // The WHERE clause is added last so that it follows any optional image columns.
                update = update + "  where id = @Id";

                DbCommand cmd = _dbManager.CreateCommand(update, connection);
                // Parameters are matched by name, so their order here does not need to follow the
                // order of the SQL text.
                AddParameter(cmd, "@Id", CndtId);
                AddParameter(cmd, "@FullName", txtCandidatename.Text);
                AddParameter(cmd, "@RollNo", txtRollNo.Text);
                AddParameter(cmd, "@BatchId", txtBatchid.Text);
                AddParameter(cmd, "@dob", dtpDOB.Value.ToString("dd-MM-yyyy"));
                AddParameter(cmd, "@phoneNo", txtPhoneNo.Text);
                AddParameter(cmd, "@MobNo", txtMobileNo.Text);
                AddParameter(cmd, "@AltNo", txtAlt_No.Text);
                AddParameter(cmd, "@address1", txtAddress.Text);
                AddParameter(cmd, "@cnt", cmbCountry.SelectedValue);
                AddParameter(cmd, "@st", cmbState.SelectedValue);
                AddParameter(cmd, "@ct", cmbCity.SelectedValue);
                AddParameter(cmd, "@email", txtEmail.Text);
                AddParameter(cmd, "@cast", txtCast.Text);
                AddParameter(cmd, "@Cat", txtCategory.Text);
                AddParameter(cmd, "@Disab", txtDisability.Text);

                if (!string.IsNullOrEmpty(PhotoPath))
                {
                    // The raw bytes are bound directly. This parameter exists only when
                    // Photo=@Photo was added to the statement.
                    AddParameter(cmd, "@Photo", photo);
                }
                if (!string.IsNullOrEmpty(SignPath))
                {
                    AddParameter(cmd, "@Sign", sign);
                }
                AddParameter(cmd, "@DoG", dtpUG.Value.ToString("dd-MM-yyyy"));
                AddParameter(cmd, "@DoSSE", dtpSSE.Value.ToString("dd-MM-yyyy"));
                AddParameter(cmd, "@DoHSE", dtpHSE.Value.ToString("dd-MM-yyyy"));
                AddParameter(cmd, "@DoPG", dtpPG.Value.ToString("dd-MM-yyyy"));
                AddParameter(cmd, "@Qual1", txtQuali_1.Text);
                AddParameter(cmd, "@Qual2", txtQuali_2.Text);
                AddParameter(cmd, "@Qual3", txtQuali_3.Text);
                AddParameter(cmd, "@Qual4", txtQuali_4.Text);
                AddParameter(cmd, "@RegiNo", txtRegistrationNo.Text);
                AddParameter(cmd, "@AppNo", txtApplicationNo.Text);
                AddParameter(cmd, "@Barcode", txtBarcodeNo.Text);
                AddParameter(cmd, "@DofRegi", dtpRegistrationDate.Value.ToString("dd-MM-yyyy"));
                AddParameter(cmd, "@DofApp", dtpApplicationDate.Value.ToString("dd-MM-yyyy"));
                // UpdatedDate receives the same timestamp string that fills the current-time CRC
                // slot.
                AddParameter(cmd, "@Updated", sCreatedDate);
                AddParameter(cmd, "@InstId", cmbInstitute.SelectedValue);
                AddParameter(cmd, "@Uby", LogUserId);
                AddParameter(cmd, "@Updated_IP_Last", ipAddress);
                AddParameter(cmd, "@OrgId", instituteOrgId);
                // updatecrcValue, not the insert's crcValue, is stored, so the row's CRC reflects
                // its original creation fields.
                AddParameter(cmd, "@CRC", updatecrcValue);
                cmd.ExecuteNonQuery();
                // The connection is closed only after the update succeeds. A failure goes to the
                // catch block, which closes it.
                connection.Close();
                String msg = "Candidate update successfully.";
                String caption = "Update";

                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result;
                result = MessageBox.Show(msg, caption, buttons, MessageBoxIcon.Information);
                // As on create, the activity log entry is tied to the dialog returning OK.
                if (result == DialogResult.OK)
                {
                    _activityLogger.LogActivity("Update", "Candidate Master", LogUserId);
                }
                // Clearing the image paths keeps a later update from rewriting this candidate's
                // images onto another row.
                PhotoPath = "";
                SignPath = "";  // Reset sign path
                ClearCandidatepanel();
                panelCandidate.Visible = false;
                HideOverlay();
                groupBox1.Visible = true;
                btnImport.Visible = true;
                btnExport.Visible = true;
                dgvCandidate.Visible = true;
                btnNotVerifiedCan.Visible = true;
                lblNotVerifiedCanCount.Visible = true;

                // Only the grid is reloaded. The combos stay as they are on the update path.
                LoadCandidateData();
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure, including file, parse or database errors, is written to the error log
            // and reported to the user. A connection opened before the failure is closed here.
            string method = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // The method name and line number are passed to LogError together with the exception
            // message.
            int lineNumber = GetCurrentLineNumber();
            LogError(ex.Message, method, FormName, lineNumber);
            if (connection != null && connection.State != ConnectionState.Closed)
            {
                connection.Close();
            }
            // The user sees only a generic message. The exception details go to the error log
            // written above.
            MessageBox.Show("The candidate could not be saved.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
