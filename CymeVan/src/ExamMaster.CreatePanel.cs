/*
 * Builds and runs the create-exam panel of the exam form. The create click checks the Create
 * right, fills the paper series list, and then either hides the exam panel or resets it and shows
 * it over a semi-transparent overlay. On opening, several row and column textbox pairs are set to
 * 1, and each pair's EnabledChanged events are wired to a refresh method. That method shows the
 * pair's grid only while both textboxes are enabled and greys the cells otherwise. A separate
 * query reports whether an exam id has no live generated-exam row, and closing hides the panel and
 * drops the overlay.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class ExamMaster : Form
    {
        /// <summary>
        /// Returns one of three literal strings instead of a bool: "Yes" when Generate_Exam has no
        /// row with this ExamId and DeleteStatus 0, "No" when at least one such row exists, and
        /// "Error" after logging any exception.
        /// </summary>
        private string checkGeneratExam()
        {
            try
            {
                DbConnecton();
                // The connection is opened only when it is not already open, because opening a
                // connection that is already open throws. A connection left open elsewhere is
                // reused as it is.
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                // ExamId goes in through the @Eid parameter rather than being pasted into the
                // text. Rows with any DeleteStatus other than 0 count as absent, so a soft-deleted
                // generation still yields "Yes".
                string query = @"select * from Generate_Exam where ExamId=@Eid
                                 and DeleteStatus=0";
                var command = _dbManager.CreateCommand(query, connection);
                AddParameter(command, "@Eid", ExamId);

                var adapter = _dbManager.CreateDataAdapter(command);
                DataTable dataTable = new DataTable();
                // Only the row count of the filled table decides the result; none of the selected
                // columns are read afterwards.
                adapter.Fill(dataTable);
                // Closing here is possible because the DataTable holds its own rows once Fill
                // returns. The count check below no longer needs the connection.
                connection.Close();
                if (dataTable.Rows.Count == 0)
                {
                    return "Yes";
                }
                else
                {
                    return "No";
                }
            }
            catch (Exception ex)
            {
                // The catch path logs the message, method name, form name and a line number, then
                // returns "Error" instead of rethrowing. Any caller must treat that value as a
                // third outcome besides "Yes" and "No".
                var currentMethod = System.Reflection.MethodBase.GetCurrentMethod().Name;
                var LineNo = GetCurrentLineNumber();
                LogError(ex.Message, currentMethod, FormName, LineNo);
                return "Error";

            }
        }

        /// <summary>
        /// Builds a new overlay on each call and stores it in overlayPanel without adding it to any
        /// control collection, so the caller must add it. An alpha of 80 out of 255 lets the form
        /// show through the gray. Dock Fill makes the panel cover the client area whatever the
        /// initial Size was. It starts hidden, and Enabled stays false because ShowOverlay changes
        /// only visibility and z-order.
        /// </summary>
        private void CreateOverlayPanel()
        {
            overlayPanel = new Panel
            {
                Size = this.ClientSize,
                BackColor = Color.FromArgb(80, Color.Gray),  // Semi-transparent gray
                Dock = DockStyle.Fill,                       // Fill the form
                Visible = false,                              // Hide initially
                Enabled = false                               // Disable interaction
            };
        }


        /// <summary>
        /// Does nothing when no overlay exists. Otherwise it shows the overlay and raises it to the
        /// top of the z-order, which is why the exam panel has to be raised again after this call.
        /// </summary>
        private void ShowOverlay()
        {
            if (overlayPanel != null)
            {
                overlayPanel.Visible = true;
                overlayPanel.BringToFront();
            }
        }

        /// <summary>
        /// Hides the overlay, moves it to the back and then clears the field. Later ShowOverlay
        /// calls do nothing until CreateOverlayPanel runs again.
        /// </summary>
        private void HideOverlay()
        {
            if (overlayPanel != null)
            {
                overlayPanel.Visible = false;
                overlayPanel.SendToBack();

                overlayPanel = null;
            }
        }

        /// <summary>
        /// One handler both opens and closes the exam panel. If the panel is visible, the click
        /// only hides it and leaves the overlay untouched. Otherwise it resets the panel, layers a
        /// fresh overlay and the panel over the form, and loads the defaults.
        /// </summary>
        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The right is checked before anything else, so a user without Create changes
                // nothing on the form, not even the paper series list.
                bool canCreate = roleRightManager.CheckRight(RightsFormName, "Create");
                if (!canCreate)
                {
                    // User does not have create permission
                    MessageBox.Show($"You do not have permission to create new entries in the {RightsSubMenu} module.",
                             "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Add items to the CheckedComboBox
                cmbPaperSeries1.Items.Clear();
                // Each entry of coloursArr becomes a CCBoxItem that is given its array index, so
                // item i pairs with coloursArr[i]. With three colours, the list holds items built
                // with indices 0, 1 and 2 in that order.
                for (int i = 0; i < coloursArr.Length; i++)
                {
                    CCBoxItem item = new CCBoxItem(coloursArr[i], i);

                    cmbPaperSeries1.Items.Add(item);
                }

                // The first series is pre-checked only when the list has two or more items. With
                // one colour nothing is checked, and with none the call is skipped, so index 0 is
                // never touched on an empty list.
                if (cmbPaperSeries1.Items.Count > 1)
                {
                    cmbPaperSeries1.SetItemChecked(0, true);
                }

                // The panel's Visible property serves as its open or closed flag; no separate
                // state is kept.
                if (panelExam.Visible == true)
                {
                    panelExam.Visible = false;
                }
                else
                {
                    clearExamPanel();
                    // The old reference is always dropped first, so the second test is always
                    // true. A new overlay is built, added and raised on every opening.
                    if (overlayPanel != null)
                    {
                        overlayPanel = null;
                    }
                    if (overlayPanel == null)
                    {
                        CreateOverlayPanel();
                        // Added here because CreateOverlayPanel only builds the panel and never
                        // attaches it to the form.
                        Controls.Add(overlayPanel);
                        overlayPanel.BringToFront();
                    }
                 
                    ShowOverlay();

                    panelExam.Visible = true;
                    panelExam.Location = new Point(7, 4);
                    // Adding panelExam to the form's Controls makes it a sibling of the overlay.
                    // Index 0 in a Controls collection is the top of the z-order, so SetChildIndex
                    // puts the panel above the overlay that ShowOverlay just raised. Running these
                    // steps before ShowOverlay would leave the gray layer over the panel.
                    this.Controls.Add(panelExam);
                    this.Controls.SetChildIndex(panelExam, 0);

                    // Choosing by SelectedValue picks the answer block size entry whose value is
                    // 1. This depends on the combo already having its data source and value member
                    // set.
                    cmbAnsBlockSize.SelectedValue = 1;
                    // Only one specific login with OrgId 0 gets the selectable institute combo.
                    // Every other user sees a label showing the combo entry at index 1, which
                    // needs the combo to hold at least two items.
                    if (LogUserId == "Obvitra" && OrgId == 0)
                    {
                        cmbInstitute.Visible = true;
                    }
                    else
                    {
                        lblinstitute.Visible = true;
                        cmbInstitute.SelectedIndex = 1;
                        lblinstitute.Text = cmbInstitute.Text.ToString();
                    }

                    lblTaskExam.Text = "Create New Exam";
                    // Each call resets one row and column textbox pair to 1 and re-applies its
                    // grid rule. The OMR barcode call has an empty body and changes nothing.
                    ShowHideGrid_dgvOtherDetailsCapRollNoValue();
                    ShowHideGrid_dgvOtherDetailsSubCodeValue();
                    ShowHideGrid_dgvOtherDetailsPaperTypeValue();
                    ShowHideGrid_dgvOtherDetailsOMRBarCodeValue();
                    ShowHideGrid_dgvOtherDetailsOther1Value();
                    ShowHideGrid_dgvOtherDetailsOther2Value();
                    ShowHideGrid_dgvOtherDetailsOther3Value();
                    ShowHideGrid_dgvOtherDetailsOther4Value();
                    ShowHideGrid_dgvOtherDetailsOther5Value();
                    // Checked is set before the subscription on the next line, so this assignment
                    // does not reach the handler through that subscription. FillTemplate then
                    // loads the templates directly.
                    chkUseExistTemp.Checked = true;

                    chkUseExistTemp.CheckedChanged += chkUseExistTemp_CheckedChanged;
                    FillTemplate();

                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not shown to the user. A failure partway through can
                // leave the panel partly set up, for example visible but without its templates.
                var currentMethod = System.Reflection.MethodBase.GetCurrentMethod().Name;
                var LineNo = GetCurrentLineNumber();
                LogError(ex.Message, currentMethod, FormName, LineNo);
            }
        }
        /// <summary>
        /// Both textboxes get "1" as their default and the grid is made visible. Both
        /// EnabledChanged events are routed to one refresh method. The final refresh applies the
        /// rule at once, so the grid just shown is hidden again if either textbox is already
        /// disabled.
        /// </summary>
        private void ShowHideGrid_dgvOtherDetailsCapRollNoValue()
        {

            CaptureRollNumberRows.Text = "1";
            CaptureRollNumberCoulmns.Text = "1";

            dgvOtherDetailsCapRollNoValue.Visible = true;
            CaptureRollNumberRows.EnabledChanged += CaptureRollNumberRows_EnabledChanged;
            CaptureRollNumberCoulmns.EnabledChanged += CaptureRollNumberCoulmns_EnabledChanged;
            UpdateCellVisibility_dgvOtherDetailsCapRollNoValue(); // Apply visibility logic based on current state
        }

        /// <summary>
        /// Either textbox changing its Enabled state re-runs the same refresh, so the result
        /// depends only on the final state of both, not on the order they change.
        /// </summary>
        private void CaptureRollNumberCoulmns_EnabledChanged(object sender, EventArgs e)
        {
            UpdateCellVisibility_dgvOtherDetailsCapRollNoValue();
        }

        private void CaptureRollNumberRows_EnabledChanged(object sender, EventArgs e)
        {
            UpdateCellVisibility_dgvOtherDetailsCapRollNoValue();
        }

        /// <summary>
        /// The grid is visible only while both textboxes are enabled. In that state cells get a
        /// white background with black text, and otherwise a light gray background with light gray
        /// text. Styles are applied even while the grid is hidden, so they are already correct when
        /// it reappears. With no rows the loops do nothing and only Visible changes.
        /// </summary>
        private void UpdateCellVisibility_dgvOtherDetailsCapRollNoValue()
        {
            // Show grid if both textboxes are enabled, otherwise hide
            dgvOtherDetailsCapRollNoValue.Visible = (CaptureRollNumberRows.Enabled && CaptureRollNumberCoulmns.Enabled);

            // Update visibility of cells based on textbox enabled state
            foreach (DataGridViewRow row in dgvOtherDetailsCapRollNoValue.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.Style.BackColor = (CaptureRollNumberRows.Enabled && CaptureRollNumberCoulmns.Enabled)
                                          ? Color.White
                                          : Color.FromArgb(240, 240, 240);
                    cell.Style.ForeColor = (CaptureRollNumberRows.Enabled && CaptureRollNumberCoulmns.Enabled)
                                          ? Color.Black
                                          : Color.LightGray;
                }
            }
        }


        /// <summary>
        /// Follows the roll number pattern, driven by the subject code row and column textboxes.
        /// </summary>
        private void ShowHideGrid_dgvOtherDetailsSubCodeValue()
        {
            SubjectCodeRows.Text = "1";
            SubjectCodeColumns.Text = "1";

            dgvOtherDetailsSubCodeValue.Visible = true;
            SubjectCodeRows.EnabledChanged += SubjectCodeRows_EnabledChanged;
            SubjectCodeColumns.EnabledChanged += SubjectCodeColumns_EnabledChanged;
            UpdateCellVisibility_dgvOtherDetailsSubCodeValue(); // Apply visibility logic based on current state
        }

        private void SubjectCodeRows_EnabledChanged(object sender, EventArgs e)
        {
            UpdateCellVisibility_dgvOtherDetailsSubCodeValue();
        }

        private void SubjectCodeColumns_EnabledChanged(object sender, EventArgs e)
        {
            UpdateCellVisibility_dgvOtherDetailsSubCodeValue();
        }

        /// <summary>
        /// Both the grid's visibility and every cell's colours depend on SubjectCodeRows and
        /// SubjectCodeColumns both being enabled. Disabling either one hides the grid and greys all
        /// its cells.
        /// </summary>
        private void UpdateCellVisibility_dgvOtherDetailsSubCodeValue()
        {
            // Show grid if both textboxes are enabled, otherwise hide
            dgvOtherDetailsSubCodeValue.Visible = (SubjectCodeRows.Enabled && SubjectCodeColumns.Enabled);

            // Update visibility of cells based on textbox enabled state
            foreach (DataGridViewRow row in dgvOtherDetailsSubCodeValue.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.Style.BackColor = (SubjectCodeRows.Enabled && SubjectCodeColumns.Enabled)
                                          ? Color.White
                                          : Color.FromArgb(240, 240, 240);
                    cell.Style.ForeColor = (SubjectCodeRows.Enabled && SubjectCodeColumns.Enabled)
                                          ? Color.Black
                                          : Color.LightGray;
                }
            }
        }
        /// <summary>
        /// Follows the same pattern, driven by the paper type row and column textboxes.
        /// </summary>
        private void ShowHideGrid_dgvOtherDetailsPaperTypeValue()
        {
            PaperTypeRows.Text = "1";
            PaperTypeColumn.Text = "1";

            dgvOtherDetailsPaperTypeValue.Visible = true;
            PaperTypeRows.EnabledChanged += PaperTypeRows_EnabledChanged;
            PaperTypeColumn.EnabledChanged += PaperTypeColumn_EnabledChanged;
            UpdateCellVisibility_dgvOtherDetailsPaperTypeValue(); // Apply visibility logic based on current state
        }

        private void PaperTypeRows_EnabledChanged(object sender, EventArgs e)
        {
            UpdateCellVisibility_dgvOtherDetailsPaperTypeValue();
        }

        private void PaperTypeColumn_EnabledChanged(object sender, EventArgs e)
        {
            UpdateCellVisibility_dgvOtherDetailsPaperTypeValue();
        }

        /// <summary>
        /// The paper type grid is shown and given white cells only while PaperTypeRows and
        /// PaperTypeColumn are both enabled.
        /// </summary>
        private void UpdateCellVisibility_dgvOtherDetailsPaperTypeValue()
        {
            // Show grid if both textboxes are enabled, otherwise hide
            dgvOtherDetailsPaperTypeValue.Visible = (PaperTypeRows.Enabled && PaperTypeColumn.Enabled);

            // Update visibility of cells based on textbox enabled state
            foreach (DataGridViewRow row in dgvOtherDetailsPaperTypeValue.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.Style.BackColor = (PaperTypeRows.Enabled && PaperTypeColumn.Enabled)
                                          ? Color.White
                                          : Color.FromArgb(240, 240, 240);
                    cell.Style.ForeColor = (PaperTypeRows.Enabled && PaperTypeColumn.Enabled)
                                          ? Color.Black
                                          : Color.LightGray;
                }
            }
        }

        /// <summary>
        /// Empty body: the OMR barcode grid gets no defaults, no subscriptions and no visibility
        /// change when the panel opens.
        /// </summary>
        private void ShowHideGrid_dgvOtherDetailsOMRBarCodeValue()
        {
        }
        private void UpdateCellVisibility_dgvOtherDetailsOMRBarCodeValue()
        {
        }

        /// <summary>
        /// The Other1 grid is driven by the MoNo textboxes, not by textboxes named Other1, and its
        /// handlers are named after the grid rather than the textboxes.
        /// </summary>
        private void ShowHideGrid_dgvOtherDetailsOther1Value()
        {
            MoNoRows.Text = "1";
            MoNoColumns.Text = "1";

            dgvOtherDetailsOther1Value.Visible = true;
            MoNoRows.EnabledChanged += Other1Rows_EnabledChanged;
            MoNoColumns.EnabledChanged += Other1Columns_EnabledChanged;
            UpdateCellVisibility_dgvOtherDetailsOther1Value(); // Apply visibility logic based on current state
        }

        private void Other1Rows_EnabledChanged(object sender, EventArgs e)
        {
            UpdateCellVisibility_dgvOtherDetailsOther1Value();
        }

        private void Other1Columns_EnabledChanged(object sender, EventArgs e)
        {
            UpdateCellVisibility_dgvOtherDetailsOther1Value();
        }

        /// <summary>
        /// Visibility and colours of the Other1 grid follow MoNoRows and MoNoColumns together.
        /// </summary>
        private void UpdateCellVisibility_dgvOtherDetailsOther1Value()
        {
            // Show grid if both textboxes are enabled, otherwise hide
            dgvOtherDetailsOther1Value.Visible = (MoNoRows.Enabled && MoNoColumns.Enabled);

            // Update visibility of cells based on textbox enabled state
            foreach (DataGridViewRow row in dgvOtherDetailsOther1Value.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.Style.BackColor = (MoNoRows.Enabled && MoNoColumns.Enabled)
                                          ? Color.White
                                          : Color.FromArgb(240, 240, 240);
                    cell.Style.ForeColor = (MoNoRows.Enabled && MoNoColumns.Enabled)
                                          ? Color.Black
                                          : Color.LightGray;
                }
            }
        }


        /// <summary>
        /// The Other2 grid is driven by the Other1 textboxes. Each later grid in this chain follows
        /// the textbox pair numbered one lower, so a change to Other1Rows affects the Other2 grid.
        /// </summary>
        private void ShowHideGrid_dgvOtherDetailsOther2Value()
        {
            Other1Rows.Text = "1";
            Other1Columns.Text = "1";

            dgvOtherDetailsOther2Value.Visible = true;
            Other1Rows.EnabledChanged += Other2Rows_EnabledChanged;
            Other1Columns.EnabledChanged += Other2Columns_EnabledChanged;
            UpdateCellVisibility_dgvOtherDetailsOther2Value(); // Apply visibility logic based on current state
        }

        private void Other2Rows_EnabledChanged(object sender, EventArgs e)
        {
            UpdateCellVisibility_dgvOtherDetailsOther2Value();
        }

        private void Other2Columns_EnabledChanged(object sender, EventArgs e)
        {
            UpdateCellVisibility_dgvOtherDetailsOther2Value();
        }

        /// <summary>
        /// Visibility and colours of the Other2 grid follow Other1Rows and Other1Columns together.
        /// </summary>
        private void UpdateCellVisibility_dgvOtherDetailsOther2Value()
        {
            // Show grid if both textboxes are enabled, otherwise hide
            dgvOtherDetailsOther2Value.Visible = (Other1Rows.Enabled && Other1Columns.Enabled);

            // Update visibility of cells based on textbox enabled state
            foreach (DataGridViewRow row in dgvOtherDetailsOther2Value.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.Style.BackColor = (Other1Rows.Enabled && Other1Columns.Enabled)
                                          ? Color.White
                                          : Color.FromArgb(240, 240, 240);
                    cell.Style.ForeColor = (Other1Rows.Enabled && Other1Columns.Enabled)
                                          ? Color.Black
                                          : Color.LightGray;
                }
            }
        }

        /// <summary>
        /// The Other3 grid is driven by the Other2 row and column textboxes, which are reset to 1
        /// here.
        /// </summary>
        private void ShowHideGrid_dgvOtherDetailsOther3Value()
        {
            Other2Rows.Text = "1";
            Other2Columns.Text = "1";

            dgvOtherDetailsOther3Value.Visible = true;
            Other2Rows.EnabledChanged += Other3Rows_EnabledChanged;
            Other2Columns.EnabledChanged += Other3Columns_EnabledChanged;
            UpdateCellVisibility_dgvOtherDetailsOther3Value(); // Apply visibility logic based on current state
        }

        private void Other3Rows_EnabledChanged(object sender, EventArgs e)
        {
            UpdateCellVisibility_dgvOtherDetailsOther3Value();
        }

        private void Other3Columns_EnabledChanged(object sender, EventArgs e)
        {
            UpdateCellVisibility_dgvOtherDetailsOther3Value();
        }

        /// <summary>
        /// Visibility and colours of the Other3 grid follow Other2Rows and Other2Columns together.
        /// </summary>
        private void UpdateCellVisibility_dgvOtherDetailsOther3Value()
        {
            // Show grid if both textboxes are enabled, otherwise hide
            dgvOtherDetailsOther3Value.Visible = (Other2Rows.Enabled && Other2Columns.Enabled);

            // Update visibility of cells based on textbox enabled state
            foreach (DataGridViewRow row in dgvOtherDetailsOther3Value.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.Style.BackColor = (Other2Rows.Enabled && Other2Columns.Enabled)
                                          ? Color.White
                                          : Color.FromArgb(240, 240, 240);
                    cell.Style.ForeColor = (Other2Rows.Enabled && Other2Columns.Enabled)
                                          ? Color.Black
                                          : Color.LightGray;
                }
            }
        }
        /// <summary>
        /// The Other4 grid is driven by the Other3 row and column textboxes, which are reset to 1
        /// here.
        /// </summary>
        private void ShowHideGrid_dgvOtherDetailsOther4Value()
        {
            Other3Rows.Text = "1";
            Other3Columns.Text = "1";

            dgvOtherDetailsOther4Value.Visible = true;
            Other3Rows.EnabledChanged += Other4Rows_EnabledChanged;
            Other3Columns.EnabledChanged += Other4Columns_EnabledChanged;
            UpdateCellVisibility_dgvOtherDetailsOther4Value(); // Apply visibility logic based on current state
        }

        private void Other4Rows_EnabledChanged(object sender, EventArgs e)
        {
            UpdateCellVisibility_dgvOtherDetailsOther4Value();
        }

        private void Other4Columns_EnabledChanged(object sender, EventArgs e)
        {
            UpdateCellVisibility_dgvOtherDetailsOther4Value();
        }

        /// <summary>
        /// Visibility and colours of the Other4 grid follow Other3Rows and Other3Columns together.
        /// </summary>
        private void UpdateCellVisibility_dgvOtherDetailsOther4Value()
        {
            // Show grid if both textboxes are enabled, otherwise hide
            dgvOtherDetailsOther4Value.Visible = (Other3Rows.Enabled && Other3Columns.Enabled);

            // Update visibility of cells based on textbox enabled state
            foreach (DataGridViewRow row in dgvOtherDetailsOther4Value.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.Style.BackColor = (Other3Rows.Enabled && Other3Columns.Enabled)
                                          ? Color.White
                                          : Color.FromArgb(240, 240, 240);
                    cell.Style.ForeColor = (Other3Rows.Enabled && Other3Columns.Enabled)
                                          ? Color.Black
                                          : Color.LightGray;
                }
            }
        }
        /// <summary>
        /// The Other5 grid is driven by the Other4 row and column textboxes, which are reset to 1
        /// here.
        /// </summary>
        private void ShowHideGrid_dgvOtherDetailsOther5Value()
        {
            Other4Rows.Text = "1";
            Other4Columns.Text = "1";

            dgvOtherDetailsOther5Value.Visible = true;
            Other4Rows.EnabledChanged += Other5Rows_EnabledChanged;
            Other4Columns.EnabledChanged += Other5Columns_EnabledChanged;
            UpdateCellVisibility_dgvOtherDetailsOther5Value(); // Apply visibility logic based on current state
        }

        private void Other5Rows_EnabledChanged(object sender, EventArgs e)
        {
            UpdateCellVisibility_dgvOtherDetailsOther5Value();
        }

        private void Other5Columns_EnabledChanged(object sender, EventArgs e)
        {
            UpdateCellVisibility_dgvOtherDetailsOther5Value();
        }

        /// <summary>
        /// Visibility and colours of the Other5 grid follow Other4Rows and Other4Columns together.
        /// This is the last grid in the chain.
        /// </summary>
        private void UpdateCellVisibility_dgvOtherDetailsOther5Value()
        {
            // Show grid if both textboxes are enabled, otherwise hide
            dgvOtherDetailsOther5Value.Visible = (Other4Rows.Enabled && Other4Columns.Enabled);

            // Update visibility of cells based on textbox enabled state
            foreach (DataGridViewRow row in dgvOtherDetailsOther5Value.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    cell.Style.BackColor = (Other4Rows.Enabled && Other4Columns.Enabled)
                                          ? Color.White
                                          : Color.FromArgb(240, 240, 240);
                    cell.Style.ForeColor = (Other4Rows.Enabled && Other4Columns.Enabled)
                                          ? Color.Black
                                          : Color.LightGray;
                }
            }
        }

        /// <summary>
        /// The panel is hidden first, then the overlay. Afterwards the overlay field is null, so
        /// the next create click builds a new overlay and ShowOverlay has nothing to show until
        /// then.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            panelExam.Visible = false;
            HideOverlay();
        }
    }
}
