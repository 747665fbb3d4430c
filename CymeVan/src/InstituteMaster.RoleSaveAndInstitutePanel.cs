/*
 * Lets the institute master form save, delete and edit roles, fill the institute combo boxes, and
 * list institutes with a CRC check on each row. A role grid button writes RoleId and
 * lblTaskRole.Text. btnSaveRole_Click reads both to choose between an insert and an update of
 * Inst_Role_Master. Both branches store a comma-joined string of per-field CRCs. GetInstitute
 * rebuilds that kind of string for each institute row and marks rows whose stored CRC differs. The
 * role and institute panels float over a grey overlay, which is created fresh each time a panel
 * opens and set to null by HideOverlay.
 */
using CsvHelper;
using MetroFramework.Controls;
using System;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Reflection.Emit;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class InstituteMaster : Form
    {
        // ===========================================================================
        // Role (from dgvRole / panelRole)
        // ===========================================================================
        private void btnSaveRole_Click(object sender, EventArgs e)
        {
            // Any exception goes to LogError and no message box is shown, so a failed save leaves
            // the role panel and the overlay on screen with the entered values intact.
            try
            {
                // This warning fires only when all four inputs are blank. A partly filled form
                // falls through to the per-field checks below, which name the first missing field.
                if (cmbInstRoleNew.SelectedIndex <= 0 && cmbDeptRoleNew.SelectedIndex <= 0 && cmbDesigRoleNew.SelectedIndex <= 0 && string.IsNullOrWhiteSpace(txtRoleNew.Text))
                {
                    string message = "Please fill in all the required fields.";
                    string title = "Missing Information";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBox.Show(message, title, buttons, MessageBoxIcon.Warning);
                    return;
                }

                // A SelectedValue of "0" is the "--Select--" placeholder that FillInstituteCmb
                // inserts at index 0, so choosing it counts as no choice. When SelectedIndex is -1
                // the left side is already true and the || short-circuits, so SelectedValue is
                // never dereferenced while nothing is selected.
                if (!(!string.IsNullOrEmpty(cmbInstRoleNew.Text) && cmbInstRoleNew.SelectedIndex != -1) || cmbInstRoleNew.SelectedValue.ToString() == "0")
                {
                    string message = "Please select the institute.";
                    string title = "Select Institute";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBox.Show(message, title, buttons, MessageBoxIcon.Warning);
                    return;
                }

                // Same test for the department combo: empty text, no selection, or a value of "0"
                // all stop the save.
                if (!(!string.IsNullOrEmpty(cmbDeptRoleNew.Text) && cmbDeptRoleNew.SelectedIndex != -1) || cmbDeptRoleNew.SelectedValue.ToString() == "0")
                {
                    string message = "Please select the department.";
                    string title = "Select Department";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBox.Show(message, title, buttons, MessageBoxIcon.Warning);
                    return;
                }

                // Same test for the designation combo, with the same three failing cases.
                if (!(!string.IsNullOrEmpty(cmbDesigRoleNew.Text) && cmbDesigRoleNew.SelectedIndex != -1) || cmbDesigRoleNew.SelectedValue.ToString() == "0")
                {
                    string message = "Please select the designation.";
                    string title = "Select Designation";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBox.Show(message, title, buttons, MessageBoxIcon.Warning);
                    return;
                }

                // IsNullOrWhiteSpace already covers the empty case, so a name made only of spaces
                // is rejected as well.
                if (string.IsNullOrEmpty(txtRoleNew.Text) || string.IsNullOrWhiteSpace(txtRoleNew.Text))
                {
                    string message = "Please enter the role name.";
                    string title = "Enter Role Name";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBox.Show(message, title, buttons, MessageBoxIcon.Warning);
                    return;
                }

                // The mode comes from the label text, set to "Update Existing Role" by the grid's
                // update button. The timestamp string is built once, so the value written to the
                // date column and the value fed into the CRC are the same text.
                string tsk = lblTaskRole.Text;
                string currentDateTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // A separate open and close is used just for the organization lookup. Each save
                // branch below calls DbConnecton again before running its own statement.
                DbConnecton();
                if (connection.State != System.Data.ConnectionState.Open) { connection.Open(); }

                int instId = Convert.ToInt32(cmbInstRoleNew.SelectedValue);
                string orgIdQuery = "SELECT OrganizationId FROM Institute_Master WHERE Inid = @Inid";
                var orgCommand = _dbManager.CreateCommand(orgIdQuery, connection);
                AddParameter(orgCommand, "@Inid", instId);
                object orgResult = orgCommand.ExecuteScalar();
                // When no institute row matches, ExecuteScalar returns null and orgId becomes 0.
                // That 0 is then stored in OrganizationId and hashed into the CRC as "0".
                int orgId = orgResult != null ? Convert.ToInt32(orgResult) : 0;
                if (connection.State != System.Data.ConnectionState.Closed) { connection.Close(); }

                // CRC for new role data
                string _crcRName = txtRoleNew.Text;
                // Each field is turned into text and hashed on its own, and the results are joined
                // with commas. The order is name, department, designation, institute, creator,
                // created date, organization, creator IP, then three trailing slots. That makes 11
                // parts and 10 commas.
                string _crcDeptId = cmbDeptRoleNew.SelectedValue.ToString();
                string _crcDesgId = cmbDesigRoleNew.SelectedValue.ToString();
                string _crcInstId = instId.ToString();
                string _crcCreatedBy = LogUserId;
                string _crcCreatedDate = currentDateTime;
                string _crcOrgId = orgId.ToString();
                // At creation the updated date, deleted-by and deleted date are unknown. Their
                // three trailing slots therefore hold the CRC of an empty string.
                string _crcUpdatedDate = "";
                string _crcDeletedBy = "";
                string _crcDeletedDate = "";
                string _crcRNameEnc = CrcUtility.CalculateCRC(_crcRName);
                string _crcDeptIdEnc = CrcUtility.CalculateCRC(_crcDeptId);
                string _crcDesgIdEnc = CrcUtility.CalculateCRC(_crcDesgId);
                string _crcInstIdEnc = CrcUtility.CalculateCRC(_crcInstId);
                string _crcCreatedByEnc = CrcUtility.CalculateCRC(_crcCreatedBy);
                string _crcCreatedDateEnc = CrcUtility.CalculateCRC(_crcCreatedDate);
                string _crcOrgIdEnc = CrcUtility.CalculateCRC(_crcOrgId);
                string _crcCreatedIPEnc = CrcUtility.CalculateCRC(ipAddress);
                string _crcUpdatedDateEnc = CrcUtility.CalculateCRC(_crcUpdatedDate);
                string _crcDeletedByEnc = CrcUtility.CalculateCRC(_crcDeletedBy);
                string _crcDeletedDateEnc = CrcUtility.CalculateCRC(_crcDeletedDate);
                string combinedCRCValue = string.Join(",", _crcRNameEnc, _crcDeptIdEnc, _crcDesgIdEnc, _crcInstIdEnc, _crcCreatedByEnc, _crcCreatedDateEnc, _crcOrgIdEnc, _crcCreatedIPEnc, _crcUpdatedDateEnc, _crcDeletedByEnc, _crcDeletedDateEnc);

                // The branch is chosen by exact string match on the label. Any other label text
                // computes the CRC but saves nothing and shows no message.
                if (tsk == "Create New Role")
                {

                    DbConnecton();

                    // Only creation audit columns are written here. The update columns stay unset
                    // until the update branch runs.
                    string query = "insert into Inst_Role_Master (RName,InstId,DeptId,DesgId\r\n" +
                                                            ",Createdby,CreatedDate,Created_IP_Last,OrganizationId,CRC)\r\n" +
                                   "values (@RoleName,@InstId,@DeptId,@DesId,@Cby,@Created,@Created_IP_Last,@OrgId,@CRC)";

                    // Save Data
                    var command = _dbManager.CreateCommand(query, connection);
                    // The values bound here come from the same controls checked above. The combos'
                    // SelectedValue objects are passed as they are, while orgId comes from the
                    // lookup.
                    AddParameter(command, "@RoleName", txtRoleNew.Text);
                    AddParameter(command, "@InstId", cmbInstRoleNew.SelectedValue);
                    AddParameter(command, "@DeptId", cmbDeptRoleNew.SelectedValue);
                    AddParameter(command, "@DesId", cmbDesigRoleNew.SelectedValue);
                    AddParameter(command, "@Cby", LogUserId);
                    AddParameter(command, "@Created", currentDateTime);
                    AddParameter(command, "@Created_IP_Last", ipAddress);
                    AddParameter(command, "@OrgId", orgId);
                    AddParameter(command, "@CRC", combinedCRCValue);
                    command.ExecuteNonQuery();
                    connection.Close();

                    string message = "New role created.";
                    string title = "Created";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    // The activity log entry is written only when the box returns OK, after the
                    // insert has already been committed.
                    DialogResult result = MessageBox.Show(message, title, buttons, MessageBoxIcon.Information);
                    if (result == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Save", "Institute Master(Role)", LogUserId);
                    }

                    // The panel is hidden, the name box cleared and the overlay removed. The grid
                    // is then reloaded so the new role appears.
                    panelRole.Visible = false;
                    txtRoleNew.Text = "";
                    HideOverlay();
                    GetRole();
                }
                else if (tsk == "Update Existing Role")
                {
                    // In update mode the row's original creation audit values are read back. This
                    // keeps the creation slots of the CRC tied to what was first stored, not to
                    // the current user.
                    DbConnecton();

                    // Fetch original creation values for the CRC
                    string fetchOriginalCRCQuery = @"SELECT Createdby,CreatedDate,Created_IP_Last 
                                          FROM Inst_Role_Master 
                                          WHERE Rid = @Rid AND DeleteStatus = 0";
                    // The three values stay null if no undeleted row with this Rid exists.
                    String FetchOriginalCreatedBy = null, FetchOriginalCreatedDate = null, FetchOriginalCreatedIPLast = null;
                    using (var origCommand = _dbManager.CreateCommand(fetchOriginalCRCQuery, connection))
                    {
                        AddParameter(origCommand, "@Rid", RoleId);
                        using (var reader = _dbManager.CreateDataReader(origCommand))
                        {
                            if (reader.Read())
                            {
                                // A NULL column becomes an empty string, so it hashes the same way
                                // as an empty value.
                                FetchOriginalCreatedBy = !reader.IsDBNull(0) ? reader.GetString(0) : string.Empty;
                                FetchOriginalCreatedDate = !reader.IsDBNull(1) ? reader.GetString(1) : string.Empty;
                                FetchOriginalCreatedIPLast = !reader.IsDBNull(2) ? reader.GetString(2) : string.Empty;
                            }
                        }
                    }
                    string _crcCreatedByOriginal = CrcUtility.CalculateCRC(FetchOriginalCreatedBy);
                    string _crcCreatedDateOriginal = CrcUtility.CalculateCRC(FetchOriginalCreatedDate);
                    string _crcCreatedIPOriginal = CrcUtility.CalculateCRC(FetchOriginalCreatedIPLast);

                    // Name, department, designation, institute and organization come from the
                    // form, and the creation slots come from the stored row. The last three slots
                    // hold the updater's id, the update time and the updater's IP. At creation
                    // those slots were updated date, deleted-by and deleted date. The total stays
                    // at 11 parts.
                    string originalCombinedCRCValue = string.Join(",", _crcRNameEnc, _crcDeptIdEnc, _crcDesgIdEnc, _crcInstIdEnc, _crcCreatedByOriginal, _crcCreatedDateOriginal, _crcOrgIdEnc, _crcCreatedIPOriginal, _crcCreatedByEnc, _crcCreatedDateEnc, _crcCreatedIPEnc);

                    // CreatedBy, CreatedDate and Created_IP_Last are left out of the SET list, so
                    // the creation audit data survives the update unchanged.
                    string query = "update Inst_Role_Master set RName=@RoleName,InstId=@InstId,DeptId=@DeptId,\r\n" +
                                                            "DesgId=@DesId,UpdatedBy=@Uby,UpdatedDate=@Updated,Updated_IP_Last=@Updated_IP_Last,\r\n" +
                                                            "OrganizationId=@OrgId,CRC = @CRC where Rid = @Rid";

                    // Save Data
                    var command = _dbManager.CreateCommand(query, connection);
                    AddParameter(command, "@RoleName", txtRoleNew.Text);
                    AddParameter(command, "@InstId", cmbInstRoleNew.SelectedValue);
                    AddParameter(command, "@DeptId", cmbDeptRoleNew.SelectedValue);
                    AddParameter(command, "@DesId", cmbDesigRoleNew.SelectedValue);
                    AddParameter(command, "@Uby", LogUserId);
                    AddParameter(command, "@Updated", currentDateTime);
                    AddParameter(command, "@Updated_IP_Last", ipAddress);
                    AddParameter(command, "@OrgId", orgId);
                    AddParameter(command, "@CRC", originalCombinedCRCValue);
                    // RoleId is the field set by the grid's update button. It is the only thing
                    // linking this update to the row that was clicked.
                    AddParameter(command, "@Rid", RoleId);
                    command.ExecuteNonQuery();
                    connection.Close();

                    string message = "Role update successfully.";
                    string title = "Update";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    DialogResult result = MessageBox.Show(message, title, buttons, MessageBoxIcon.Information);
                    if (result == DialogResult.OK)
                    {
                        _activityLogger.LogActivity("Update", "Institute Master(Role)", LogUserId);
                    }


                    // As in create mode, the panel, name box and overlay are reset and the grid
                    // reloaded.
                    panelRole.Visible = false;
                    txtRoleNew.Text = "";
                    HideOverlay();
                    GetRole();
                }
            }
            catch (Exception ex)
            {
                // GetCurrentMethod runs inside the handler itself, so the logged method name is
                // this click handler.
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        private void dgvRole_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Two independent ifs test the clicked column's Name. Only the delete and update
            // button columns do anything, and a click on any other cell is ignored.
            try
            {
                if (dgvRole.Columns[e.ColumnIndex].Name == "RmvRole")
                {
                    // The Delete right is checked before anything is read from the row. A user
                    // without it only sees the warning.
                    bool rightFlag = roleRightManager.CheckRight(RightsFormName, "Delete");

                    if (rightFlag == false)
                    {
                        MessageBox.Show("You do not have permission to delete entries in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The key is taken from the grid's ID column, which is parsed from its text
                    // form.
                    Int32 ID = Convert.ToInt32(dgvRole.Rows[e.RowIndex].Cells["ID"].Value.ToString());

                    // Nothing is written unless the user confirms with Yes.
                    DialogResult rsl = MessageBox.Show("Are you sure you want to delete this role?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (rsl == System.Windows.Forms.DialogResult.Yes)
                    {
                        DbConnecton();
                        // This is a soft delete: the row stays in the table with DeleteStatus set
                        // to 1 and the deletion audit fields filled. The CRC column is not
                        // touched. The update branch of the save reads only rows with DeleteStatus
                        // = 0.
                        string strsql = "update Inst_Role_Master set DeleteStatus=1,\r\n" +
                                        "DeletedBy=@Dby,DeletedDate=@Deleted,Deleted_IP_Last=@Deleted_IP_Last where Rid = @Rid";

                        var command = _dbManager.CreateCommand(strsql, connection);
                        AddParameter(command, "@Dby", LogUserId);
                        AddParameter(command, "@Deleted", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        AddParameter(command, "@Deleted_IP_Last", ipAddress);
                        AddParameter(command, "@Rid", ID);
                        command.ExecuteNonQuery();
                        connection.Close();

                        string message = "Role deleted successfully.";
                        string title = "Deleted";
                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                        DialogResult result = MessageBox.Show(message, title, buttons, MessageBoxIcon.Information);
                        if (result == System.Windows.Forms.DialogResult.OK)
                        {
                            _activityLogger.LogActivity("Delete", "Institute Master(Role)", LogUserId);
                        }

                        // The grid is reloaded so the deleted role disappears from the list.
                        GetRole();
                    }
                }

                if (dgvRole.Columns[e.ColumnIndex].Name == "UpdateRole")
                {
                    // The Update right is checked separately from Delete, so a user may hold one
                    // without the other.
                    bool rightFlag = roleRightManager.CheckRight(RightsFormName, "Update");

                    if (rightFlag == false)
                    {
                        MessageBox.Show("You do not have permission to update existing entries in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // RoleId and the label text set below are the state that btnSaveRole_Click
                    // reads to run an update of this row.
                    RoleId = Convert.ToInt32(dgvRole.Rows[e.RowIndex].Cells["ID"].Value.ToString());
                    txtRoleNew.Text = dgvRole.Rows[e.RowIndex].Cells["Role Name"].Value.ToString();
                    // The combos are set by their Text, which selects the item whose display text
                    // matches. If no item matches, SelectedIndex becomes -1 and the save
                    // validation rejects the form.
                    cmbInstRoleNew.Text = dgvRole.Rows[e.RowIndex].Cells["Institute Name"].Value.ToString();
                    cmbDeptRoleNew.Text = dgvRole.Rows[e.RowIndex].Cells["Department Name"].Value.ToString();
                    cmbDesigRoleNew.Text = dgvRole.Rows[e.RowIndex].Cells["Designation Name"].Value.ToString();

                    lblTaskRole.Text = "Update Existing Role";

                    ShowStaticRoleInstitute();

                    // Any existing overlay reference is dropped so the next block always builds
                    // and adds a new panel. Each opening of the role panel therefore gets its own
                    // overlay.
                    if (overlayPanel != null)
                    {
                        overlayPanel = null;
                    }

                    // Create overlay panel if it doesn't exist
                    if (overlayPanel == null)
                    {
                        CreateOverlayPanel();
                        Controls.Add(overlayPanel);
                        // Bring the overlay panel to the front
                        overlayPanel.BringToFront();
                    }

                    // Show the overlay panel
                    ShowOverlay();

                    // panelRole is added after the overlay and moved to child index 0, the front
                    // of the z-order. It therefore sits above the grey overlay, 25 pixels in from
                    // the form's client origin on each axis.
                    panelRole.Visible = true;
                    panelRole.Location = new System.Drawing.Point(25, 25);
                    this.Controls.Add(panelRole);
                    this.Controls.SetChildIndex(panelRole, 0);
                }
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        // ===========================================================================
        // Combo sources
        // ===========================================================================
        private void FillInstituteCmb()
        {
            try
            {
                // The same query feeds the institute combos of the department, designation and
                // role panels.
                DbConnecton();
                // Load institute list
                string query;
                // The hard-coded login id with OrgId 0 sees every undeleted institute. Any other
                // user sees only institutes in their organization that are linked through
                // UserMaster to their own email.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    query = @"select IM.Inid,IM.Name 
                                   from Institute_Master IM
                                   where IM.DeleteStatus = 0
                                   order by IM.Name";
                }
                else
                {
                    // The WHERE conditions on UM columns remove rows where the LEFT JOIN found no
                    // user. In effect it acts as an inner join on the logged-in user's institute.
                    query = @"select IM.Inid,IM.Name 
                                   from Institute_Master IM
                                   LEFT JOIN UserMaster UM ON UM.InstituteId = IM.Inid
                                   where IM.DeleteStatus = 0
                                   and UM.DeleteStatus = 0
                                   and IM.OrganizationId = @OrgId
                                  and UM.OrganizationId = @OrgId
                                  AND UM.Email = @LogUserId
                                   order by IM.Name";
                }

                var command = _dbManager.CreateCommand(query, connection);
                // Both parameters are always added, even though the first query text uses neither
                // of them.
                AddParameter(command, "@OrgId", OrgId);
                AddParameter(command, "@LogUserId", LogUserId);
                var da = _dbManager.CreateDataAdapter(command);

                DataTable dt = new DataTable();
                DataTable dt2 = new DataTable();

                DataTable dt3 = new DataTable();
                DataTable dt4 = new DataTable();
                DataTable dt5 = new DataTable();

                DataTable dt6 = new DataTable();

                // The same adapter runs the query once per Fill, so each DataTable holds its own
                // separate copy of the same rows.
                da.Fill(dt); da.Fill(dt2); da.Fill(dt3); da.Fill(dt4); da.Fill(dt5); da.Fill(dt6);

                // Every table gets a placeholder row at index 0 with value 0 and text
                // "--Select--". btnSaveRole_Click treats a SelectedValue of "0" as no selection.
                DataRow row = dt.NewRow();
                row[0] = 0;
                row[1] = "--Select--";
                dt.Rows.InsertAt(row, 0);

                DataRow row2 = dt2.NewRow();
                row2[0] = 0;
                row2[1] = "--Select--";
                dt2.Rows.InsertAt(row2, 0);

                DataRow row3 = dt3.NewRow();
                row3[0] = 0;
                row3[1] = "--Select--";
                dt3.Rows.InsertAt(row3, 0);

                DataRow row4 = dt4.NewRow();
                row4[0] = 0;
                row4[1] = "--Select--";
                dt4.Rows.InsertAt(row4, 0);

                DataRow row5 = dt5.NewRow();
                row5[0] = 0;
                row5[1] = "--Select--";
                dt5.Rows.InsertAt(row5, 0);

                DataRow row6 = dt6.NewRow();
                row6[0] = 0;
                row6[1] = "--Select--";
                dt6.Rows.InsertAt(row6, 0);


                // Each combo is bound to its own table, so each keeps its own current position.
                // Combos bound to one shared DataTable would share a binding position and change
                // selection together.
                cmbInstDept_New.DataSource = dt2;
                cmbInstDept_New.DisplayMember = "Name";
                cmbInstDept_New.ValueMember = "Inid";

                cmbInstDesgNew.DataSource = dt4;
                cmbInstDesgNew.DisplayMember = "Name";
                cmbInstDesgNew.ValueMember = "Inid";

                cmbInstRoleNew.DataSource = dt6;
                cmbInstRoleNew.DisplayMember = "Name";
                cmbInstRoleNew.ValueMember = "Inid";

                // The connection is closed only on the normal path. After an exception the catch
                // block logs but does not close it.
                connection.Close();
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }
        // ===========================================================================
        // Overlay management 
        // ===========================================================================
        private void CreateOverlayPanel()
        {
            // The grey has alpha 80 out of 255, about 31 percent opaque. Dock Fill makes the panel
            // follow the form's size, so the Size setting only applies until docking takes over.
            // The panel starts hidden and disabled.
            overlayPanel = new Panel
            {
                Size = ClientSize,
                BackColor = System.Drawing.Color.FromArgb(80, System.Drawing.Color.Gray), // Semi-transparent gray color
                Dock = DockStyle.Fill,
                Visible = false // Initially hidden
                ,
                Enabled = false
            };
        }

        private void ShowOverlay()
        {
            // The null guard makes ShowOverlay a no-op after HideOverlay unless CreateOverlayPanel
            // has run again.
            if (overlayPanel != null)
            {
                overlayPanel.Visible = true;
                overlayPanel.BringToFront();
            }
        }

        private void HideOverlay()
        {
            if (overlayPanel != null)
            {
                // The panel is hidden and sent back, and the field is then set to null. The
                // control object itself stays in the form's Controls collection. A second call
                // does nothing because of the guard.
                overlayPanel.Visible = false;
                overlayPanel.SendToBack();
                overlayPanel = null;
            }
        }

        // ===========================================================================
        // Create New Institute
        // ===========================================================================

        private void btnCreateNewInstitute_Click(object sender, EventArgs e)
        {
            try
            {
                // The Create right is checked first. Without it the handler stops before touching
                // the panel.
                bool rightFlag = roleRightManager.CheckRight(RightsFormName, "Create");

                if (rightFlag == false)
                {
                    MessageBox.Show("You do not have permission to create new entries in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // The button acts as a toggle: a click while the institute panel is open hides it
                // and returns without opening it again.
                if (panelInstitute.Visible)
                {
                    panelInstitute.Visible = false;
                    return;
                }

                Clearpanel1();

                // As with the role panel, any old overlay reference is dropped and a new overlay
                // is built and added for this opening.
                if (overlayPanel != null)
                {
                    overlayPanel = null;
                }

                // Create overlay panel if it doesn't exist
                if (overlayPanel == null)
                {
                    CreateOverlayPanel();
                    Controls.Add(overlayPanel);
                    // Bring the overlay panel to the front
                    overlayPanel.BringToFront();

                }

                // Show the overlay panel
                ShowOverlay();

                // The institute panel is placed at the front of the z-order so it sits above the
                // overlay added just before it.
                panelInstitute.Visible = true;
                panelInstitute.Location = new System.Drawing.Point(25, 25);
                this.Controls.Add(panelInstitute);
                this.Controls.SetChildIndex(panelInstitute, 0);

                lblInstitutTask.Text = "Create New Institute";
            }
            catch (Exception ex)
            {
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        private void btnCloseInst_Click(object sender, EventArgs e)
        {
            // The panel is closed without saving, and the overlay is removed.
            panelInstitute.Visible = false;
            HideOverlay();
        }

        private void GetInstitute()
        {
            // The counter is reset before the rights check. If viewing is refused, the count is 0
            // but the count label keeps its old text.
            notVerifiedInstCount = 0;

            try
            {
                bool rightFlag = roleRightManager.CheckRight(RightsFormName, "View");

                if (rightFlag == false)
                {
                    MessageBox.Show("You do not have permission to view data in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DbConnecton();
                string query;
                // The admin query adds an Organization Name column. The user query instead limits
                // rows to the user's organization and email through UserMaster.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    // The DeleteStatus tests on the country, state and city tables sit in WHERE.
                    // An institute whose country, state or city row is missing therefore drops out
                    // of the list.
                    query = @"select IM.Inid [ID],
					                ORG.OrgName [Organization Name],
					                IM.Name [Institute Name],
                                    IM.Address ,COM.CName [Country],
					                STM.SName [State] ,CTM.CName [City],
					                IM.PinCode [Pincode] ,IM.Phone,IM.Mobile,
                                    IM.AlternativeNo [Alternative No.],
                                    IM.Email,IM.WebSite [Website],
                                    IM.CityId,
									IM.StateId,
									IM.CountryId,
									IM.OrganizationId,
                                    IM.CreatedBy,IM.CreatedDate,
                                    IM.UpdatedBy,IM.UpdatedDate,
                                    IM.Created_IP_Last,
									IM.Updated_IP_Last,IM.CRC
                                    from Institute_Master IM
                                    left join Country_Master COM on COM.Cid = IM.CountryId
                                    left join State_Master STM on STM.Sid = IM.StateId
                                    left join City_Master CTM on CTM.Cid = IM.CityId
					                LEFT JOIN Organization_Details ORG ON ORG.Oid = IM.OrganizationId
                                    where IM.DeleteStatus = 0
					                AND COM.DeleteStatus = 0
					                AND STM.DeleteStatus = 0
					                AND CTM.DeleteStatus = 0
                                    order by IM.Name";
                }
                else
                {
                    query = @"select IM.Inid [ID],IM.Name [Institute Name],
                    IM.Address ,COM.CName [Country],
					STM.SName [State] ,CTM.CName [City],
					IM.PinCode [Pincode] ,IM.Phone,IM.Mobile,
                    IM.AlternativeNo [Alternative No.],
                    IM.Email,IM.WebSite [Website],
                    IM.CityId,
					IM.StateId,
					IM.CountryId,
					IM.OrganizationId,
                    IM.CreatedBy,IM.CreatedDate,
                    IM.UpdatedBy,IM.UpdatedDate,
                    IM.Created_IP_Last,
					IM.Updated_IP_Last,IM.CRC
                    from Institute_Master IM
                    left join Country_Master COM on COM.Cid = IM.CountryId
                    left join State_Master STM on STM.Sid = IM.StateId
                    left join City_Master CTM on CTM.Cid = IM.CityId
					LEFT JOIN UserMaster UM ON UM.InstituteId = IM.Inid
                    where IM.DeleteStatus = 0
					AND COM.DeleteStatus = 0
					AND STM.DeleteStatus = 0
					AND CTM.DeleteStatus = 0
					AND UM.DeleteStatus = 0
					and IM.OrganizationId =@OrgId
					AND UM.Email = @LogUserId
                    order by IM.Name";
                }

                // This is true for any non-empty text, spaces included. The filter is inserted
                // just before the last "order by". For example, typing abc gives "... and IM.Name
                // like @InstName order by IM.Name" with the parameter "%abc%".
                if (!string.IsNullOrEmpty(txtInstituteName.Text) || !string.IsNullOrWhiteSpace(txtInstituteName.Text))
                {
                    int orderByIndex = query.LastIndexOf("order by", StringComparison.OrdinalIgnoreCase);
                    query = query.Insert(orderByIndex, " and IM.Name like @InstName ");
                }

                var command = _dbManager.CreateCommand(query, connection);
                // All three parameters are added every time, whether or not the final query text
                // refers to them.
                AddParameter(command, "@OrgId", OrgId);
                AddParameter(command, "@LogUserId", LogUserId);
                AddParameter(command, "@InstName", "%" + txtInstituteName.Text + "%");
                var da = _dbManager.CreateDataAdapter(command);

                DataTable dt = new DataTable();
                da.Fill(dt);

                // With no rows the grid is not rebound, so it keeps showing whatever was loaded
                // before. Only the warning appears.
                if (dt.Rows.Count > 0)
                {
                    // The column is added before the table is bound, so it also shows up as a grid
                    // column. The colouring loop below reads it by name, and it is hidden further
                    // down.
                    dt.Columns.Add("IsVerified", typeof(string));
                    dgvInstitute.DataSource = dt;
                    // Each row's CRC string is rebuilt from its own column values and compared as
                    // text with the stored CRC. The result is written into the row's IsVerified
                    // column.
                    foreach (DataRow dr in dt.Rows)
                    {
                        string instName = dr["Institute Name"].ToString();
                        string address = dr["Address"].ToString();
                        string pincode = dr["Pincode"].ToString();
                        string phone = dr["Phone"].ToString();
                        string mobile = dr["Mobile"].ToString();
                        string altNo = dr["Alternative No."].ToString();
                        string email = dr["Email"].ToString();
                        string website = dr["Website"].ToString();
                        string cityId = dr["CityId"].ToString();
                        string stateId = dr["StateId"].ToString();
                        string countryId = dr["CountryId"].ToString();
                        // The DataTable column is CreatedBy. The lookup still resolves because
                        // DataRow column names fall back to case-insensitive matching when there
                        // is no exact match.
                        string createdby = dr["Createdby"].ToString();
                        string creatdate = dr["CreatedDate"].ToString();
                        string orgId = dr["OrganizationId"].ToString();
                        string createdip = dr["Created_IP_Last"].ToString();
                        string updatedBy = dr["UpdatedBy"].ToString();
                        string updatedate = dr["UpdatedDate"].ToString();
                        string updatedip = dr["Updated_IP_Last"].ToString();
                        // A NULL CRC column gives an empty string, which cannot equal a joined
                        // string of 18 parts, so such a row is marked Not Verified.
                        string cRCValue = dr["CRC"].ToString();

                        string _crcInstNameEnc = CrcUtility.CalculateCRC(instName);
                        string _crcAddressEnc = CrcUtility.CalculateCRC(address);
                        string _crcPincodeEnc = CrcUtility.CalculateCRC(pincode);
                        string _crcPhoneEnc = CrcUtility.CalculateCRC(phone);
                        string _crcMobileEnc = CrcUtility.CalculateCRC(mobile);
                        string _crcAltNoEnc = CrcUtility.CalculateCRC(altNo);
                        string _crcEmailEnc = CrcUtility.CalculateCRC(email);
                        string _crcWebsiteEnc = CrcUtility.CalculateCRC(website);
                        string _crcCityIdEnc = CrcUtility.CalculateCRC(cityId);
                        string _crcStateIdEnc = CrcUtility.CalculateCRC(stateId);
                        string _crcCountryIdEnc = CrcUtility.CalculateCRC(countryId);
                        string _crcCreatedbyEnc = CrcUtility.CalculateCRC(createdby);
                        string _crcCreatdateEnc = CrcUtility.CalculateCRC(creatdate);
                        string _crcOrgIdEnc = CrcUtility.CalculateCRC(orgId);
                        string _crcCreatedIPEnc = CrcUtility.CalculateCRC(createdip);
                        string _crcUpdatedByEnc = CrcUtility.CalculateCRC(updatedBy);
                        string _crcUpdatedDateEnc = CrcUtility.CalculateCRC(updatedate);
                        string _crcUpdatedIPEnc = CrcUtility.CalculateCRC(updatedip);
                        // The join order here differs from the column order. It runs name, phone,
                        // mobile, alternative number, address, email, country, state, city,
                        // pincode, website, then the creation, organization and update audit
                        // fields, 18 parts in all. A writer of this column must use exactly this
                        // order, or the row will compare as Not Verified.
                        string combinedCRCValue = string.Join(",", _crcInstNameEnc, _crcPhoneEnc, _crcMobileEnc, _crcAltNoEnc, _crcAddressEnc, _crcEmailEnc, _crcCountryIdEnc, _crcStateIdEnc, _crcCityIdEnc, _crcPincodeEnc, _crcWebsiteEnc, _crcCreatedbyEnc, _crcCreatdateEnc, _crcOrgIdEnc, _crcCreatedIPEnc, _crcUpdatedByEnc, _crcUpdatedDateEnc, _crcUpdatedIPEnc);
                        if (combinedCRCValue != cRCValue)
                        {
                            dr["IsVerified"] = "Not Verified";
                            notVerifiedInstCount++;
                        }
                        else
                        {
                            dr["IsVerified"] = "Verified";
                        }
                    }
                    // The colours are applied to grid rows, not DataRows. Rows are read back
                    // through the bound IsVerified cell, so only mismatched rows change colour.
                    foreach (DataGridViewRow row in dgvInstitute.Rows)
                    {
                        if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                        {
                            row.DefaultCellStyle.BackColor = Color.Red;
                            row.DefaultCellStyle.ForeColor = Color.White;
                        }
                    }


                    // The count label and its button are shown only when at least one row failed
                    // the check.
                    lblNotVerifiedInstCount.Text = notVerifiedInstCount.ToString();
                    btnNotVerifiedInst.Visible = notVerifiedInstCount > 0;
                    lblNotVerifiedInstCount.Visible = notVerifiedInstCount > 0;


                    // Button columns survive rebinding, so this guard adds them only once. In the
                    // user query, dt has 23 columns plus IsVerified, 24 in all. On the first bind
                    // the grid has 24, so 24 <= 24 and Update is added, making 25. On the next
                    // load 25 > 24 and nothing is added.
                    if (dgvInstitute.Columns.Count <= dt.Columns.Count)
                    {
                        DataGridViewButtonColumn btn = new DataGridViewButtonColumn();
                        btn.HeaderText = "Update";
                        btn.Text = "Update";
                        btn.UseColumnTextForButtonValue = true;
                        btn.Width = 80;
                        btn.Name = "UpdateInstitute";
                        dgvInstitute.Columns.Insert(0, btn);

                        // The Delete column is created only for the hard-coded admin login and
                        // goes right after the Update column at index 1.
                        if (LogUserId == "Obvitra" && OrgId == 0)
                        {
                            DataGridViewButtonColumn dl = new DataGridViewButtonColumn();
                            dl.HeaderText = "Delete";
                            dl.Text = "Delete";
                            dl.UseColumnTextForButtonValue = true;
                            dl.Width = 80;
                            dl.Name = "RmvInstitute";
                            dgvInstitute.Columns.Insert(1, dl);
                        }
                    }

                    // Columns are sized to their content before the ID, audit, CRC and IsVerified
                    // columns are hidden. Contains guards each hide so a missing column name
                    // cannot throw.
                    dgvInstitute.AutoResizeColumns();
                    dgvInstitute.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;


                    if (dgvInstitute.Columns.Contains("ID"))
                    {
                        dgvInstitute.Columns["ID"].Visible = false;
                    }
                    if (dgvInstitute.Columns.Contains("CityId"))
                    {
                        dgvInstitute.Columns["CityId"].Visible = false;
                    }
                    if (dgvInstitute.Columns.Contains("StateId"))
                    {
                        dgvInstitute.Columns["StateId"].Visible = false;
                    }
                    if (dgvInstitute.Columns.Contains("CountryId"))
                    {
                        dgvInstitute.Columns["CountryId"].Visible = false;
                    }
                    if (dgvInstitute.Columns.Contains("OrganizationId"))
                    {
                        dgvInstitute.Columns["OrganizationId"].Visible = false;
                    }
                    if (dgvInstitute.Columns.Contains("CreatedBy"))
                    {
                        dgvInstitute.Columns["CreatedBy"].Visible = false;
                    }
                    if (dgvInstitute.Columns.Contains("CreatedDate"))
                    {
                        dgvInstitute.Columns["CreatedDate"].Visible = false;
                    }
                    if (dgvInstitute.Columns.Contains("UpdatedBy"))
                    {
                        dgvInstitute.Columns["UpdatedBy"].Visible = false;
                    }
                    if (dgvInstitute.Columns.Contains("UpdatedDate"))
                    {
                        dgvInstitute.Columns["UpdatedDate"].Visible = false;
                    }
                    if (dgvInstitute.Columns.Contains("Created_IP_Last"))
                    {
                        dgvInstitute.Columns["Created_IP_Last"].Visible = false;
                    }
                    if (dgvInstitute.Columns.Contains("Updated_IP_Last"))
                    {
                        dgvInstitute.Columns["Updated_IP_Last"].Visible = false;
                    }
                    if (dgvInstitute.Columns.Contains("CRC"))
                    {
                        dgvInstitute.Columns["CRC"].Visible = false;
                    }
                    if (dgvInstitute.Columns.Contains("IsVerified"))
                    {
                        dgvInstitute.Columns["IsVerified"].Visible = false;
                    }
                }
                else
                {
                    // The previous grid contents stay on screen under this warning.
                    string message = "There is no record found.";
                    string title = "No Records";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBox.Show(message, title, buttons, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // As in the other handlers, the error is logged with the method name and the text
                // of the exception message.
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        private void btnViewInstitue_Click(object sender, EventArgs e)
        {
            // The counter is cleared here and again inside GetInstitute. A Search entry is logged
            // whenever the grid holds rows afterwards, and an empty result leaves the earlier
            // binding in the grid.
            notVerifiedInstCount = 0;
            GetInstitute();
            if (dgvInstitute.Rows.Count > 0)
            {
                _activityLogger.LogActivity("Search", "Institute Master", LogUserId);
            }
        }
    }
}
