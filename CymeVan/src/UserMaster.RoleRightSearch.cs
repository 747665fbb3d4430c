/*
 * Searches role-right records into dgvRoleRight, handles the grid's Update and Delete buttons, and
 * fills the cascading search filters that feed the search. LoadRoleRight builds one SQL query from
 * the login scope and the search combo boxes, and keeps only the newest role-right row per user
 * email. It then recomputes a CRC string for each row, flags rows whose stored CRC differs, and
 * adds a checkbox column and two button columns to the grid. cmbInstitute_S fills cmbDept_S and
 * cmbDept_S fills cmbDesig_S; each list is headed by a "--Select--" row whose value 0 tells
 * LoadRoleRight to skip that filter. The methods that query call DbConnecton() first, use the
 * shared connection field, and catch exceptions only to log them through LogError.
 */
using Microsoft.Win32;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Windows.Forms;
using CsvHelper;
using CsvHelper.Configuration;
using Newtonsoft.Json;
using Application = System.Windows.Forms.Application;
using System.Collections.Generic;

namespace CymeVan
{
    public partial class UserMaster : Form
    {
        /// <summary>
        /// Runs the role-right search and rebuilds dgvRoleRight from the result. Without the View
        /// right it returns before touching the grid. When the query finds no rows it only shows a
        /// warning and leaves whatever the grid last held. It also recomputes notVerifiedRRCount,
        /// which drives lblNotVaerifiedRRCount and btnNotVaerifiedRR.
        /// </summary>
        private void LoadRoleRight()
        {
            // The counter is reset here as well as by the search button, so each path into this
            // method counts only the rows of the current result. That includes the reload after a
            // delete.
            notVerifiedRRCount = 0;

            try
            {
                bool hasViewRight = roleRightManager.CheckRight(RightsFormName, "View");

                // If the user does not have permission, show a message and exit the method
                if (!hasViewRight)
                {
                    MessageBox.Show("You do not have permission to view data in the "+RightsSubMenu+" module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // DbConnecton() is called before the shared connection field is passed to
                // CreateCommand below. The connection is closed again right after the fill.
                DbConnecton();
              
                string selectCmd;
                // Only the fixed login name together with OrgId 0 takes the unscoped query. Any
                // other login is limited to its organization and to the institute of the
                // UserMaster row whose Email equals UserIDLogin. Both texts leave the CTE open, so
                // search filters can be appended before the closing parenthesis.
                if (UserIDLogin == "Obvitra" && OrgId == 0)
                {
                    // The WHERE tests DeleteStatus on every joined table, so a role-right row with
                    // no matching user, role, designation, department or institute is dropped even
                    // though the joins are LEFT JOINs. ROW_NUMBER numbers each email's rows from
                    // the newest CreatedDate down, and the outer SELECT added later keeps RowNum 1
                    // only. Rows whose RoleId, DesignationId or DepartmentId is 0 are excluded,
                    // which is how rows cleared by the grid's Delete button drop out.
                    selectCmd = @"WITH RankedRoles AS(
                                                        SELECT
                                                            RM.id,
                                                            UM.Email AS[User Email],
                                                            IM.Name AS[Institute],
                                                            IDPM.DPName AS[Department],
                                                            IDM.DName AS[Designation],
                                                            IRM.RName AS[Role],
                                                            RM.View_Right AS[View],
                                                            RM.Create_Right AS[Create],
                                                            RM.Update_Right AS[Update],
                                                            RM.Delete_Right AS[Delete],
                                                            RM.UserId,
                                                            RM.RoleId,
                                                            RM.DesignationId,
                                                            RM.DepartmentId,
                                                            RM.InstituteId,
                                                            RM.OrganizationId,
                                                            RM.CreatedBy,
                                                            RM.CreatedDate,
                                                            RM.UpdatedBy,
                                                            RM.UpdatedDate,
                                                            RM.Created_IP_Last,
                                                            RM.Updated_IP_Last,
                                                            RM.CRC,
                                                            RM.Administrator,
                                                            ROW_NUMBER() OVER(PARTITION BY UM.Email ORDER BY RM.CreatedDate DESC) AS RowNum
                                                        FROM
                                                            RoleRight_Master RM
                                                        LEFT JOIN
                                                            UserMaster UM ON UM.id = RM.UserId
                                                        LEFT JOIN
                                                            Inst_Role_Master IRM ON IRM.Rid = RM.RoleId
                                                        LEFT JOIN
                                                            Inst_Designation_Master IDM ON IDM.Did = RM.DesignationId
                                                        LEFT JOIN
                                                            Inst_Department_Master IDPM ON IDPM.DPid = RM.DepartmentId
                                                        LEFT JOIN
                                                            Institute_Master IM ON IM.Inid = RM.InstituteId
                                                        WHERE
                                                            RM.DeleteStatus = 0
                                                            AND UM.DeleteStatus = 0
                                                            AND IRM.DeleteStatus = 0
                                                            AND IDM.DeleteStatus = 0
                                                            AND IDPM.DeleteStatus = 0
                                                            AND IM.DeleteStatus = 0
                                                            AND RM.RoleId > 0
                                                            AND RM.DesignationId > 0
                                                            AND RM.DepartmentId > 0";
                }
                else
                {
                    // Same query plus the scope limits on OrganizationId and on the login's
                    // institute. If no UserMaster row has that Email, the subquery yields NULL and
                    // no rows match.
                    selectCmd = @"WITH RankedRoles AS(
                                                        SELECT
                                                            RM.id,
                                                            UM.Email AS[User Email],
                                                            IM.Name AS[Institute],
                                                            IDPM.DPName AS[Department],
                                                            IDM.DName AS[Designation],
                                                            IRM.RName AS[Role],
                                                            RM.View_Right AS[View],
                                                            RM.Create_Right AS[Create],
                                                            RM.Update_Right AS[Update],
                                                            RM.Delete_Right AS[Delete],
                                                            RM.UserId,
                                                            RM.RoleId,
                                                            RM.DesignationId,
                                                            RM.DepartmentId,
                                                            RM.InstituteId,
                                                            RM.OrganizationId,
                                                            RM.CreatedBy,
                                                            RM.CreatedDate,
                                                            RM.UpdatedBy,
                                                            RM.UpdatedDate,
                                                            RM.Created_IP_Last,
                                                            RM.Updated_IP_Last,
                                                            RM.CRC,
                                                            RM.Administrator,
                                                            ROW_NUMBER() OVER(PARTITION BY UM.Email ORDER BY RM.CreatedDate DESC) AS RowNum
                                                        FROM
                                                            RoleRight_Master RM
                                                        LEFT JOIN
                                                            UserMaster UM ON UM.id = RM.UserId
                                                        LEFT JOIN
                                                            Inst_Role_Master IRM ON IRM.Rid = RM.RoleId
                                                        LEFT JOIN
                                                            Inst_Designation_Master IDM ON IDM.Did = RM.DesignationId
                                                        LEFT JOIN
                                                            Inst_Department_Master IDPM ON IDPM.DPid = RM.DepartmentId
                                                        LEFT JOIN
                                                            Institute_Master IM ON IM.Inid = RM.InstituteId
                                                        WHERE
                                                            RM.DeleteStatus = 0
                                                            AND UM.DeleteStatus = 0
                                                            AND IRM.DeleteStatus = 0
                                                            AND IDM.DeleteStatus = 0
                                                            AND IDPM.DeleteStatus = 0
                                                            AND IM.DeleteStatus = 0
                                                            AND RM.RoleId > 0
                                                            AND RM.DesignationId > 0
                                                            AND RM.DepartmentId > 0
                                                            and RM.OrganizationId = @OrgId
                                                            AND UM.InstituteId = (
                                                                                SELECT InstituteId
                                                                                FROM UserMaster
                                                                                WHERE Email = @LogUserId
                                                                            )";
                }
                // Each chosen search filter adds one AND clause and one named parameter. The
                // clause text and the parameter list are built together, so every @S_ name in the
                // SQL has a value bound below.
                List<KeyValuePair<string, object>> searchParams = new List<KeyValuePair<string, object>>();
                // A filter counts only when the combo has text, a selected item, and a value other
                // than "0", which is the value of the "--Select--" row the fill methods put first.
                // The value is bound as a string. These clauses go inside the CTE, so they act
                // before the ranking. For example, if a user has a newer row in one institute and
                // an older row in another, filtering by the older row's institute returns that
                // older row, because it is the newest among the matches.
                if (!string.IsNullOrEmpty(cmbUser_S.Text) && cmbUser_S.SelectedIndex != -1 && cmbUser_S.SelectedValue.ToString() != "0")
                {
                    selectCmd = selectCmd + " and RM.UserId = @S_UserId ";
                    searchParams.Add(new KeyValuePair<string, object>("@S_UserId", cmbUser_S.SelectedValue?.ToString()));
                }
                if (!string.IsNullOrEmpty(cmbInstitute_S.Text) && cmbInstitute_S.SelectedIndex != -1 && cmbInstitute_S.SelectedValue.ToString() != "0")
                {
                    selectCmd = selectCmd + " and RM.InstituteId = @S_InstituteId ";
                    searchParams.Add(new KeyValuePair<string, object>("@S_InstituteId", cmbInstitute_S.SelectedValue?.ToString()));
                }
                if (!string.IsNullOrEmpty(cmbDept_S.Text) && cmbDept_S.SelectedIndex != -1 && cmbDept_S.SelectedValue.ToString() != "0")
                {
                    selectCmd = selectCmd + " and RM.DepartmentId = @S_DepartmentId ";
                    searchParams.Add(new KeyValuePair<string, object>("@S_DepartmentId", cmbDept_S.SelectedValue?.ToString()));
                }
                if (!string.IsNullOrEmpty(cmbDesig_S.Text) && cmbDesig_S.SelectedIndex != -1 && cmbDesig_S.SelectedValue.ToString() != "0")
                {
                    selectCmd = selectCmd + " and RM.DesignationId = @S_DesignationId ";
                    searchParams.Add(new KeyValuePair<string, object>("@S_DesignationId", cmbDesig_S.SelectedValue?.ToString()));
                }
                if (!string.IsNullOrEmpty(cmbRole_S.Text) && cmbRole_S.SelectedIndex != -1 && cmbRole_S.SelectedValue.ToString() != "0")
                {
                    selectCmd = selectCmd + " and RM.RoleId = @S_RoleId ";
                    searchParams.Add(new KeyValuePair<string, object>("@S_RoleId", cmbRole_S.SelectedValue?.ToString()));
                }
                // Closes the CTE and keeps RowNum = 1, giving at most one row per user email. This
                // column list fixes the 24 columns the grid receives, and later code reads several
                // of them by name.
                selectCmd += @")
                                                    SELECT
                                                        id,
                                                        [User Email],
                                                        [Institute],
                                                        [Department],
                                                        [Designation],
                                                        [Role],
                                                        [View],
                                                        [Create],
                                                        [Update],
                                                        [Delete],
                                                        UserId,
                                                        RoleId,
                                                        DesignationId,
                                                        DepartmentId,
                                                        InstituteId,
                                                        OrganizationId,
                                                        CreatedBy,
                                                        CreatedDate,
                                                        UpdatedBy,
                                                        UpdatedDate,
                                                        Created_IP_Last,
                                                        Updated_IP_Last,
                                                        CRC,
                                                        Administrator
                                                    FROM
                                                        RankedRoles
                                                    WHERE
                                                        RowNum = 1";
                // The command and the adapter are built by _dbManager on the shared connection,
                // and the search parameters follow the two scope parameters.
                System.Data.Common.DbCommand selectCmd1 = _dbManager.CreateCommand(selectCmd, connection);
                AddParameter(selectCmd1, "@OrgId", OrgId);
                AddParameter(selectCmd1, "@LogUserId", UserIDLogin);
                foreach (KeyValuePair<string, object> searchParam in searchParams)
                {
                    AddParameter(selectCmd1, searchParam.Key, searchParam.Value);
                }
                System.Data.Common.DbDataAdapter da1 = _dbManager.CreateDataAdapter(selectCmd1);
                DataTable dt1 = new DataTable();
                // Fill loads the whole result into memory, so the connection can be closed before
                // any row is processed.
                da1.Fill(dt1);
                connection.Close();
                // An empty result skips all grid setup, including the verification pass and the
                // column layout.
                if (dt1.Rows.Count != 0)
                {
                    // IsVerified is added before the table is bound, so the column appears in the
                    // grid and is read back through the grid cells further down.
                    dt1.Columns.Add("IsVerified", typeof(string));
                    dgvRoleRight.DataSource = dt1;
                    foreach (DataRow row in dt1.Rows)
                    {
                        string v_Right = row["View"].ToString();
                        string c_Right = row["Create"].ToString();
                        string u_Right= row["Update"].ToString();
                        string d_Right = row["Delete"].ToString();
                        string Administrator = row["Administrator"].ToString();
                        string UserId = row["UserId"].ToString();
                        string RoleId = row["RoleId"].ToString();
                        string DesignationId = row["DesignationId"].ToString();
                        string DepartmentId = row["DepartmentId"].ToString();
                        string InstituteId = row["InstituteId"].ToString();
                        string Createdby = row["Createdby"].ToString();
                        string CreatedDate = row["CreatedDate"].ToString();
                        string OrganizationId = row["OrganizationId"].ToString();
                        string Created_IP_Last = row["Created_IP_Last"].ToString();
                        string UpdatedBy = row["UpdatedBy"].ToString();
                        string UpdatedDate = row["UpdatedDate"].ToString();
                        string Updated_IP_Last = row["Updated_IP_Last"].ToString();
                        string crc = row["CRC"].ToString();



                        // Each stored field is turned into text and passed through
                        // CrcUtility.CalculateCRC separately. DBNull fields become empty strings
                        // through ToString before hashing.
                        string calculateView = CrcUtility.CalculateCRC(v_Right.ToString());
                        string calculateCreate = CrcUtility.CalculateCRC(c_Right.ToString());
                        string calculateUp = CrcUtility.CalculateCRC(u_Right.ToString());
                        string calculateAdmin = CrcUtility.CalculateCRC(d_Right.ToString());
                        string calculateAdministrator = CrcUtility.CalculateCRC(Administrator.ToString());
                        string calculateUserId = CrcUtility.CalculateCRC(UserId);
                        string calculateRoleId = CrcUtility.CalculateCRC(RoleId);
                        string calculateDesignationId = CrcUtility.CalculateCRC(DesignationId);
                        string calculateDepartmentId = CrcUtility.CalculateCRC(DepartmentId);
                        string calculateInstituteId = CrcUtility.CalculateCRC(InstituteId);
                        string calculateCreatedby = CrcUtility.CalculateCRC(Createdby);
                        string calculateCreatedDate = CrcUtility.CalculateCRC(CreatedDate);
                        string calculateOrganizationId = CrcUtility.CalculateCRC(OrganizationId);
                        string calculateCreated_IP_Last = CrcUtility.CalculateCRC(Created_IP_Last);
                        string calculateUpdatedBy = CrcUtility.CalculateCRC(UpdatedBy);
                        string calculateUpdatedDate = CrcUtility.CalculateCRC(UpdatedDate);
                        string calculateUpdated_IP_Last = CrcUtility.CalculateCRC(Updated_IP_Last);

                        // The stored CRC is compared as one string: the seventeen field CRCs
                        // joined by commas in this exact order, with View, Create, Update and
                        // Delete first and Administrator last. Changing the order, the separator,
                        // or the text any field gets from ToString makes every row read as Not
                        // Verified.
                        string _crcAll = string.Join(",", new string[] { calculateView, calculateCreate, calculateUp, calculateAdmin, calculateUserId, calculateRoleId, calculateDesignationId, calculateDepartmentId, calculateInstituteId, calculateCreatedby, calculateCreatedDate, calculateOrganizationId, calculateCreated_IP_Last, calculateUpdatedBy, calculateUpdatedDate, calculateUpdated_IP_Last, calculateAdministrator });

                        // Rows with a null or empty CRC get no label: IsVerified stays DBNull,
                        // whose ToString is an empty string. The loop below therefore neither
                        // colors nor counts them.
                        if (crc != null && crc != "")
                        {
                            if (_crcAll == crc)
                            {
                                row["IsVerified"] = "Verified";
                            }
                            else
                            {
                                row["IsVerified"] = "Not Verified";
                                notVerifiedRRCount++;
                            }
                        }
                    }
                    // Cells are read through the grid, which is already bound to dt1, so each grid
                    // row's IsVerified holds the label just set on its DataRow. Failed rows are
                    // painted red with white text.
                    foreach (DataGridViewRow row in dgvRoleRight.Rows)
                    {
                        if (row.Cells["IsVerified"].Value.ToString() == "Not Verified")
                        {
                            row.DefaultCellStyle.BackColor = Color.Red;
                            row.DefaultCellStyle.ForeColor = Color.White;
                        }
                    }
                    // The count label and its button are shown only when at least one row failed
                    // the check.
                    lblNotVaerifiedRRCount.Text = notVerifiedRRCount.ToString();
                    btnNotVaerifiedRR.Visible = notVerifiedRRCount > 0 ? true : false;
                    lblNotVaerifiedRRCount.Visible = notVerifiedRRCount > 0 ? true : false;
                    // The raw right columns are hidden, not removed, because the Update button
                    // path still reads their cell values by name.
                    dgvRoleRight.Columns["View"].Visible = false;
                    dgvRoleRight.Columns["Create"].Visible = false;
                    dgvRoleRight.Columns["Update"].Visible = false;
                    dgvRoleRight.Columns["Delete"].Visible = false;
                    // The checkbox column is bound to Administrator through DataPropertyName,
                    // showing "1" as checked and "0" as unchecked. It is added only when absent,
                    // so repeated loads do not add a second one.
                    if (dgvRoleRight.Columns["checkBox1"] == null)
                    {
                        DataGridViewCheckBoxColumn checkBoxColumn1 = new DataGridViewCheckBoxColumn();
                        checkBoxColumn1.Name = "checkBox1";
                        checkBoxColumn1.HeaderText = "Administrator";
                        checkBoxColumn1.FalseValue = "0";
                        checkBoxColumn1.TrueValue = "1";
                        checkBoxColumn1.DataPropertyName = "Administrator";
                        dgvRoleRight.Columns.Add(checkBoxColumn1);
                        dgvRoleRight.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        dgvRoleRight.DataSource = dt1;
                    }
                    if (dgvRoleRight.Columns.Count <= 26)
                    {
                        DataGridViewButtonColumn btn3 = new DataGridViewButtonColumn();
                        btn3.HeaderText = "Update";
                        btn3.Text = "Update";
                        btn3.UseColumnTextForButtonValue = true;
                        btn3.Width = 80;
                        // The names UpdateRR and RmvRR are what dgvRoleRight_CellContentClick
                        // tests to tell the two buttons apart.
                        btn3.Name = "UpdateRR";
                        dgvRoleRight.Columns.Insert(0, btn3);

                        DataGridViewButtonColumn btn4 = new DataGridViewButtonColumn();
                        btn4.HeaderText = "Delete";
                        btn4.Text = "Delete";
                        btn4.UseColumnTextForButtonValue = true;
                        btn4.Width = 80;
                        btn4.Name = "RmvRR";
                        dgvRoleRight.Columns.Insert(1, btn4);
                    }
                    // Key, audit and CRC columns stay in the data for the click handler and the
                    // verification, but are hidden from view. Each is tested with Contains, so a
                    // column that is absent is skipped instead of throwing.
                    if (dgvRoleRight.Columns.Contains("id"))
                    {
                        dgvRoleRight.Columns["id"].Visible = false;
                    }

                    if (dgvRoleRight.Columns.Contains("UserId"))
                    {
                        dgvRoleRight.Columns["UserId"].Visible = false;
                    }

                    if (dgvRoleRight.Columns.Contains("RoleId"))
                    {
                        dgvRoleRight.Columns["RoleId"].Visible = false;
                    }
                    if (dgvRoleRight.Columns.Contains("DesignationId"))
                    {
                        dgvRoleRight.Columns["DesignationId"].Visible = false;
                    }
                    if (dgvRoleRight.Columns.Contains("DepartmentId"))
                    {
                        dgvRoleRight.Columns["DepartmentId"].Visible = false;
                    }
                    if (dgvRoleRight.Columns.Contains("InstituteId"))
                    {
                        dgvRoleRight.Columns["InstituteId"].Visible = false;
                    }
                    if (dgvRoleRight.Columns.Contains("OrganizationId"))
                    {
                        dgvRoleRight.Columns["OrganizationId"].Visible = false;
                    }
                    if (dgvRoleRight.Columns.Contains("CreatedBy"))
                    {
                        dgvRoleRight.Columns["CreatedBy"].Visible = false;
                    }
                    if (dgvRoleRight.Columns.Contains("CreatedDate"))
                    {
                        dgvRoleRight.Columns["CreatedDate"].Visible = false;
                    }
                    if (dgvRoleRight.Columns.Contains("UpdatedBy"))
                    {
                        dgvRoleRight.Columns["UpdatedBy"].Visible = false;
                    }
                    if (dgvRoleRight.Columns.Contains("UpdatedDate"))
                    {
                        dgvRoleRight.Columns["UpdatedDate"].Visible = false;
                    }
                    if (dgvRoleRight.Columns.Contains("Created_IP_Last"))
                    {
                        dgvRoleRight.Columns["Created_IP_Last"].Visible = false;
                    }
                    if (dgvRoleRight.Columns.Contains("Updated_IP_Last"))
                    {
                        dgvRoleRight.Columns["Updated_IP_Last"].Visible = false;
                    }
                    if (dgvRoleRight.Columns.Contains("CRC"))
                    {
                        dgvRoleRight.Columns["CRC"].Visible = false;
                    }
                    if (dgvRoleRight.Columns.Contains("IsVerified"))
                    {
                        dgvRoleRight.Columns["IsVerified"].Visible = false;
                    }
                    if (dgvRoleRight.Columns.Contains("Administrator"))
                    {
                        dgvRoleRight.Columns["Administrator"].Visible = false;
                    }
                    dgvRoleRight.DataSource = dt1;
                }
                else
                {

                    // With no rows, the grid is not cleared, so the previous result stays on
                    // screen under this message.
                    string message = "No records found for the specified criteria.";
                    string caption = "No Records Found";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    DialogResult result;
                    result = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, with ex.Message, the method name and a line number. The
                // user sees no message.
                string M_N = MethodBase.GetCurrentMethod().Name;
                int CPlNum = GetCurrentLineNumber();
                LogError(ex.Message, M_N, FormName, CPlNum);
            }
        }
        /// <summary>
        /// Runs the search and writes a Search activity entry when the grid holds rows after
        /// LoadRoleRight returns.
        /// </summary>
        private void btnSearchRoleRight_Click(object sender, EventArgs e)
        {
            notVerifiedRRCount = 0;
            LoadRoleRight();
            if(dgvRoleRight.Rows.Count > 0)
            {
                _activityLogger.LogActivity("Search", "User Master - Role & Rights", UserIDLogin);
            }
           
        }

        /// <summary>
        /// Fills two user lists with id and Email: cmbUser, which the Update button path sets by
        /// text, and cmbUser_S, used as a search filter. Both follow the same scope rule as
        /// LoadRoleRight and get a "--Select--" row with id 0 at the top.
        /// </summary>
        void FillUser2()
        {
            try
            {
                DbConnecton();
                // Load data for cmbUser
                string selectCmd;
                // The scoped query limits users to OrgId, to institutes of that organization, and
                // to the institute of the login's own UserMaster row, ordered by Email.
                if (UserIDLogin == "Obvitra" && OrgId == 0)
                {
                    selectCmd = @"SELECT UM.id, UM.Email 
                                                    FROM UserMaster UM
                                                    WHERE UM.DeleteStatus = 0";
                }
                else
                {
                    selectCmd = @"SELECT UM.id, UM.Email 
                                                    FROM UserMaster UM
                                                    LEFT JOIN Institute_Master IM ON IM.Inid = UM.InstituteId
                                                    WHERE UM.DeleteStatus = 0
                                                      AND IM.DeleteStatus = 0
                                                      AND UM.OrganizationId = @OrgId
                                                      AND IM.OrganizationId = @OrgId
                                                      AND UM.InstituteId = (
                                                          SELECT InstituteId
                                                          FROM UserMaster
                                                          WHERE Email = @LogUserId
                                                      )
                                                    ORDER BY UM.Email";
                }
                DbCommand selectCmd1 = _dbManager.CreateCommand(selectCmd, connection);
                AddParameter(selectCmd1, "@OrgId", OrgId);
                AddParameter(selectCmd1, "@LogUserId", UserIDLogin);
                DbDataAdapter da1 = _dbManager.CreateDataAdapter(selectCmd1);
                DataTable dt1 = new DataTable();
                da1.Fill(dt1);
                // The placeholder is written by position, so id must stay the first selected
                // column and Email the second. InsertAt puts it at index 0, so it is the first
                // item and carries value 0.
                DataRow newRow1 = dt1.NewRow();
                newRow1[0] = 0;
                newRow1[1] = "--Select--";
                dt1.Rows.InsertAt(newRow1, 0);
                cmbUser.DataSource = dt1;
                cmbUser.DisplayMember = "Email";
                cmbUser.ValueMember = "id";


                // The same list is loaded again with DISTINCT into a separate DataTable, so the
                // two combo boxes do not share one data source and their selections stay
                // independent.
                string selectCmd2;
                if (UserIDLogin == "Obvitra" && OrgId == 0)
                {
                    selectCmd2 = @"SELECT DISTINCT UM.id, UM.Email 
                                                    FROM UserMaster UM
                                                    WHERE UM.DeleteStatus = 0";
                }
                else
                {
                    selectCmd2 = @"SELECT DISTINCT UM.id, UM.Email 
                               FROM UserMaster UM
                               LEFT JOIN Institute_Master IM ON IM.Inid = UM.InstituteId
                               WHERE UM.DeleteStatus = 0
                               AND IM.DeleteStatus = 0
                               AND UM.OrganizationId = @OrgId
                               AND IM.OrganizationId = @OrgId
                               AND UM.InstituteId = (
                                   SELECT InstituteId
                                   FROM UserMaster
                                   WHERE Email = @LogUserId
                               )
                               ORDER BY UM.Email";
                }
                DbCommand selectCmd3 = _dbManager.CreateCommand(selectCmd2, connection);
                AddParameter(selectCmd3, "@OrgId", OrgId);
                AddParameter(selectCmd3, "@LogUserId", UserIDLogin);
                DbDataAdapter da2 = _dbManager.CreateDataAdapter(selectCmd3);
                DataTable dt2 = new DataTable();
                da2.Fill(dt2);
                DataRow newRow2 = dt2.NewRow();
                newRow2[0] = 0;
                newRow2[1] = "--Select--";
                dt2.Rows.InsertAt(newRow2, 0);
                cmbUser_S.DataSource = dt2;
                cmbUser_S.DisplayMember = "Email";
                cmbUser_S.ValueMember = "id";

                // The connection serves both queries and is closed once, after the second fill.
                connection.Close();
            }
            catch (Exception ex)
            {
                string M_N = MethodBase.GetCurrentMethod().Name;
                int CpLNum = GetCurrentLineNumber();
                LogError(ex.Message, M_N, FormName, CpLNum);
            }
        }

        /// <summary>
        /// Handles clicks on the two button columns added by LoadRoleRight, told apart by column
        /// Name. Each path checks its own right before doing anything else.
        /// </summary>
        private void dgvRoleRight_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvRoleRight.Columns[e.ColumnIndex].Name == "RmvRR")
                {
                    bool hasDeleteRight = roleRightManager.CheckRight(RightsFormName, "Delete");
                    // If the user does not have permission, show a message and exit the method
                    if (!hasDeleteRight)
                    {
                        MessageBox.Show("You do not have permission to delete entries in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The user id is taken from the hidden UserId cell of the clicked row.
                    // Convert.ToInt32 throws on an empty cell, which lands in the catch block.
                    int uid = Convert.ToInt32(dgvRoleRight.Rows[e.RowIndex].Cells["UserId"].Value.ToString());
                    DialogResult result = MessageBox.Show("Are you sure you want to delete this role rights?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        DbConnecton();
                        // No row is removed and DeleteStatus is left unchanged. Every
                        // RoleRight_Master row of that UserId, not only the clicked one, gets all
                        // four rights, RoleId, DesignationId, DepartmentId and Administrator set
                        // to 0, plus the deletion stamp. The RoleId > 0 and similar conditions in
                        // LoadRoleRight then hide those rows.
                        string deletecmd = "update RoleRight_Master " +
                                                   "\r\n                                                   set View_Right = 0,\r\n                                                       Create_Right = 0,\r\n                                                       Update_Right = 0,\r\n                                                       Delete_Right = 0,\r\n                                                       RoleId = 0,\r\n                                                       DesignationId = 0,\r\n                                                       DepartmentId = 0,\r\n                                                       Administrator = 0,\r\n                                                       DeletedDate=@Ddate,\r\n                                                       DeletedBy=@Dby,\r\n                                                       Deleted_IP_Last=@Deleted_IP_Last\r\n                                                       where UserId =@UserId";
                        DbCommand deletecmd1 = _dbManager.CreateCommand(deletecmd, connection);
                        // The deletion time is the local clock written as text in yyyy-MM-dd
                        // HH:mm:ss form, with 24-hour time. ipAddress and UserIDLogin are fields
                        // of the form.
                        AddParameter(deletecmd1, "@Ddate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        AddParameter(deletecmd1, "@Dby", UserIDLogin);
                        AddParameter(deletecmd1, "@Deleted_IP_Last", ipAddress);
                        AddParameter(deletecmd1, "@UserId", uid);
                        deletecmd1.ExecuteNonQuery();
                        connection.Close();
                        string message = "Role Right deleted successfully.";
                        string caption = "Deleted";
                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                        DialogResult result1;
                        result1 = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Information);
                        // The Delete activity is logged when the confirmation box returns OK. The
                        // grid is then reloaded so the cleared rows drop out.
                        if (result1 == DialogResult.OK)
                        {
                            _activityLogger.LogActivity("Delete", "User Master - Role & Rights", UserIDLogin);
                        }
                        LoadRoleRight();
                    }
                }
                // The Update path changes no data here. It loads the clicked row into the editing
                // panel and shows that panel over an overlay.
                if (dgvRoleRight.Columns[e.ColumnIndex].Name == "UpdateRR")
                {
                    bool hasUpdateRight = roleRightManager.CheckRight(RightsFormName, "Update");
                    // If the user does not have permission, show a message and exit the method
                    if (!hasUpdateRight)
                    {
                        MessageBox.Show("You do not have permission to update existing entries in the " + RightsSubMenu + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // FillUser2 runs before cmbUser.Text is set, so cmbUser already holds the
                    // email list that the row's User Email text is matched against.
                    FillUser2();
                    ShowStaticInstitute();

                    // The clicked row's id is kept in the RRID field. The combos are set by
                    // displayed name, not by id, so they depend on their lists holding those
                    // names.
                    RRID = Convert.ToInt32(dgvRoleRight.Rows[e.RowIndex].Cells["id"].Value.ToString());
                    cmbInstitute.Text = dgvRoleRight.Rows[e.RowIndex].Cells["Institute"].Value.ToString();
                    cmbDepartment.Text = dgvRoleRight.Rows[e.RowIndex].Cells["Department"].Value.ToString();
                    cmbDesig.Text = dgvRoleRight.Rows[e.RowIndex].Cells["Designation"].Value.ToString();
                    cmbRole.Text = dgvRoleRight.Rows[e.RowIndex].Cells["Role"].Value.ToString();
                    cmbUser.Text = dgvRoleRight.Rows[e.RowIndex].Cells["User Email"].Value.ToString();
                    lblinstitute.Text = cmbInstitute.Text.ToString();
                    // The rights come from the hidden View, Create, Update and Delete cells.
                    // Convert.ToInt32 needs each to hold a number, so an empty cell throws and
                    // ends in the catch block.
                    int V = Convert.ToInt32(dgvRoleRight.Rows[e.RowIndex].Cells["View"].Value.ToString());
                    int C = Convert.ToInt32(dgvRoleRight.Rows[e.RowIndex].Cells["Create"].Value.ToString());
                    int U = Convert.ToInt32(dgvRoleRight.Rows[e.RowIndex].Cells["Update"].Value.ToString());
                    int D = Convert.ToInt32(dgvRoleRight.Rows[e.RowIndex].Cells["Delete"].Value.ToString());
                    // Administrator holds "0" or "1", the same values the checkbox column maps,
                    // and only 1 ticks chkAdministrator.
                    int A = Convert.ToInt32(dgvRoleRight.Rows[e.RowIndex].Cells["Administrator"].Value.ToString());
                    if (A == 1)
                    {
                        chkAdministrator.Checked = true;
                    }
                    else
                    {
                        chkAdministrator.Checked = false;
                    }


                    // Sets the panel's caption and enlarges these fonts to 10 point bold, keeping
                    // each control's own font family.
                    lblRoleRightTask.Text = "Update Existing Role";
                    gbFormWiseRights.Font = new Font(gbFormWiseRights.Font.FontFamily, 10, FontStyle.Bold);
                    btnSaveRoleRights.Font = new Font(btnSaveRoleRights.Font.FontFamily, 10, FontStyle.Bold);
                    btnCloseRoleRight.Font = new Font(btnCloseRoleRight.Font.FontFamily, 10, FontStyle.Bold);
                    chkAdministrator.Font = new Font(chkAdministrator.Font.FontFamily, 10, FontStyle.Bold);

                    // Any previous overlay reference is dropped, so a new overlay is created,
                    // added to the form and brought to the front on every Update click.
                    if (overlayPanel != null)
                    {
                        overlayPanel = null;
                    }
                    if (overlayPanel == null)
                    {
                        CreateOverlayPanel(); // Create it only if it doesn't exist
                        this.Controls.Add(overlayPanel);
                        overlayPanel.BringToFront();
                    }
                    ShowOverlay();
                    panelRoleRight.Visible = true;
                    // The panel is placed at (25, 25) and moved to child index 0, the top of the
                    // form's z-order, so it sits above the overlay just brought to the front.
                    panelRoleRight.Location = new Point(25, 25);
                    // Bring the panel to the front
                    this.Controls.Add(panelRoleRight);
                    this.Controls.SetChildIndex(panelRoleRight, 0); // Bring it to the top
                }
            }
            catch (Exception ex)

            {
                string M_N = MethodBase.GetCurrentMethod().Name;
                int CpLNum = GetCurrentLineNumber();
                // The whole exception text, including its stack trace, is logged here, unlike
                // LoadRoleRight and FillUser2, which log only ex.Message.
                LogError("An Eroor Occure : " + ex, M_N, FormName, CpLNum);
            }
        }

        /// <summary>
        /// Reloads the department filter for the institute now chosen in cmbInstitute_S. The list
        /// is topped by a "--Select--" row with DPid 0, so LoadRoleRight ignores the department
        /// filter until a real department is picked.
        /// </summary>
        private void cmbInstitute_S_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DbConnecton();
                string selectCmd;
                // Outside the unscoped login, departments are also limited to OrgId.
                if (UserIDLogin == "Obvitra" && OrgId == 0)
                {
                    selectCmd = @"select DPid,DPName from Inst_Department_Master 
                                         where DeleteStatus=0 and InstId=@InstId";
                }
                else
                {
                    selectCmd = @"select DPid,DPName from Inst_Department_Master 
                                         where DeleteStatus=0 and InstId=@InstId and OrganizationId=@OrgId ";
                }
                DbCommand selectCmd1 = _dbManager.CreateCommand(selectCmd, connection);
                // SelectedValue is bound as is. With the placeholder chosen it is 0, so the list
                // holds only departments stored with InstId 0, plus the placeholder.
                AddParameter(selectCmd1, "@InstId", cmbInstitute_S.SelectedValue);
                AddParameter(selectCmd1, "@OrgId", OrgId);
                DbDataAdapter da = _dbManager.CreateDataAdapter(selectCmd1);
                DataTable dt1 = new DataTable();
                da.Fill(dt1);
                DataRow newRow = dt1.NewRow();
                newRow[0] = 0;
                newRow[1] = "--Select--";
                dt1.Rows.InsertAt(newRow, 0);
                cmbDept_S.DataSource = dt1;
                cmbDept_S.DisplayMember = "DPName";
                cmbDept_S.ValueMember = "DPid";
                connection.Close();
            }
            catch (Exception ex)

            {
                string M_N = MethodBase.GetCurrentMethod().Name;
                int CpLNum = GetCurrentLineNumber();
                LogError("An Eroor Occure : " + ex, M_N, FormName, CpLNum);
            }
        }

        /// <summary>
        /// Reloads the designation filter for the chosen institute and department, the second step
        /// of the cascade. The designation placeholder carries Did 0.
        /// </summary>
        private void cmbDept_S_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DbConnecton();
                string selectCmd;
                if (UserIDLogin == "Obvitra" && OrgId == 0)
                {
                    selectCmd = @"select Did,DName from Inst_Designation_Master
                                        where DeleteStatus=0 and InstId=@InstId and DeptId =@DeptId";
                }
                else
                {
                    selectCmd = @"select Did,DName from Inst_Designation_Master
                                        where DeleteStatus=0 and InstId=@InstId and DeptId =@DeptId and OrganizationId=@OrgId";
                }
                DbCommand selectCmd1 = _dbManager.CreateCommand(selectCmd, connection);
                // Both values are read from the search combos at the moment of the change, so a
                // designation is listed only when it matches the pair.
                AddParameter(selectCmd1, "@InstId", cmbInstitute_S.SelectedValue); 
                AddParameter(selectCmd1, "@DeptId", cmbDept_S.SelectedValue); 
                AddParameter(selectCmd1, "@OrgId", OrgId);
                DbDataAdapter da = _dbManager.CreateDataAdapter(selectCmd1);
                DataTable dt1 = new DataTable();
                da.Fill(dt1);
                DataRow newRow = dt1.NewRow();
                newRow[0] = 0;
                newRow[1] = "--Select--";
                dt1.Rows.InsertAt(newRow, 0);
                cmbDesig_S.DataSource = dt1;
                cmbDesig_S.DisplayMember = "DName";
                cmbDesig_S.ValueMember = "Did";
                connection.Close();
            }
            catch (Exception ex)

            {
                string M_N = MethodBase.GetCurrentMethod().Name;
                int CpLNum = GetCurrentLineNumber();
                LogError("An Eroor Occure : " + ex, M_N, FormName, CpLNum);
            }
        }
    }
}
