using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class ExamMaster : System.Windows.Forms.Form
    {
        #region Events
        /// <summary>
        /// Only combo cells are swapped back, so text cells pass through untouched and a second
        /// call on the same cell does nothing. The value is kept in previousCellValues, keyed by
        /// row and then by column.
        /// </summary>
        private void RemoveComboBoxFromCell(int rowIndex, int columnIndex)
        {
            if (dgvSection.Rows[rowIndex].Cells[columnIndex] is DataGridViewComboBoxCell)
            {
                object value = dgvSection.Rows[rowIndex].Cells[columnIndex].Value;
                if (!previousCellValues.ContainsKey(rowIndex))
                {
                    previousCellValues[rowIndex] = new Dictionary<int, object>();
                }
                previousCellValues[rowIndex][columnIndex] = value;

                // Replace the ComboBox cell with a plain text cell holding the same value
                dgvSection.Rows[rowIndex].Cells[columnIndex] = new DataGridViewTextBoxCell { Value = value };
            }
        }
        private void AddComboBoxToCell(int rowIndex, int columnIndex)
        {
            // The indexes are checked here before any cell access, which keeps the replacement
            // below within the grid.
            if (rowIndex < 0 || rowIndex >= dgvSection.Rows.Count || columnIndex < 0 || columnIndex >= dgvSection.Columns.Count)
            {
                throw new ArgumentOutOfRangeException("Row or column index is out of range.");
            }

            // Create a DataTable to use as the data source for the ComboBox
            DataTable dt = new DataTable();
            // Both columns are strings, so "N.A." and the numbers share one value type in the
            // cell.
            dt.Columns.Add("f_Id", typeof(string));
            dt.Columns.Add("f_Desc", typeof(string));

            // Insert "N.A." as the first item
            DataRow naRow = dt.NewRow();
            naRow["f_Id"] = "N.A.";
            naRow["f_Desc"] = "N.A.";
            // "N.A." sits at index 0, with the numbers 1..N after it. For example, 5 questions
            // gives N.A., 1, 2, 3, 4, 5.
            dt.Rows.InsertAt(naRow, 0);

            // Insert the numeric values into the DataTable
            int maxValue = Convert.ToInt32(nudNoOfQue.Value); // Assume this is an upper bound
            for (int i = 1; i <= maxValue; i++)
            {
                DataRow dr = dt.NewRow();
                dr["f_Id"] = i.ToString();
                dr["f_Desc"] = i.ToString();
                dt.Rows.Add(dr);
            }

            // Create a new ComboBoxCell
            DataGridViewComboBoxCell comboBoxCell = new DataGridViewComboBoxCell
            {
                DataSource = dt,
                DisplayMember = "f_Desc", // The text to display
                ValueMember = "f_Id" // The value associated with each item
            };

            // Replace the existing cell in the DataGridView with the new ComboBoxCell
            dgvSection.Rows[rowIndex].Cells[columnIndex] = comboBoxCell;

            // Subscribe to the EditingControlShowing event to capture selection changes
            dgvSection.EditingControlShowing += (s, e) =>
            {
                ComboBox comboBox = e.Control as ComboBox;
                if (comboBox != null)
                {
                    // Unsubscribe to avoid multiple subscriptions
                    comboBox.SelectedIndexChanged -= ComboBoxValueChanged;
                    comboBox.SelectedIndexChanged += ComboBoxValueChanged;
                }
            };
        }
        private void ComboBoxValueChanged(object sender, EventArgs e)
        {
            // Get the ComboBox that raised the event
            DataGridViewComboBoxEditingControl comboBox = sender as DataGridViewComboBoxEditingControl;

            // Get the current cell's row and column index
            int rowIndex = dgvSection.CurrentCell.RowIndex;
            // Row and column come from CurrentCell, since the editing control that raised the
            // event does not carry them.
            int columnIndex = dgvSection.CurrentCell.ColumnIndex;

            // Get the newly selected value from the ComboBox
            var selectedValue = comboBox.SelectedValue;

            // Update the dictionary to track the selected value
            if (!comboBoxSelectedValues.ContainsKey(rowIndex))
            {
                comboBoxSelectedValues[rowIndex] = new Dictionary<int, object>();
            }
            // With a DataTable source, SelectedValue is the "f_Id" string. That string is what
            // gets stored here and written to the cell.
            comboBoxSelectedValues[rowIndex][columnIndex] = selectedValue;

            // Update the DataGridView cell to reflect the selected value
            dgvSection.Rows[rowIndex].Cells[columnIndex].Value = selectedValue;
        }
        private void SaveUpdatedSection(int rowIndex)
        {
            try
            {

                // Cells are read by position in this order: section no, name, from, to, negative
                // marks, total questions, marks per section. Reordering the grid columns changes
                // what is saved. A null in cell 0 or 1 throws here and reaches the log and the user.
                string sectionNo = dgvSection.Rows[rowIndex].Cells[0].Value.ToString();
                string name = dgvSection.Rows[rowIndex].Cells[1].Value.ToString();
                int fromQuestion = Convert.ToInt32(dgvSection.Rows[rowIndex].Cells[2].Value);
                int toQuestion = Convert.ToInt32(dgvSection.Rows[rowIndex].Cells[3].Value);
                double negativeMarks = Convert.ToDouble(dgvSection.Rows[rowIndex].Cells[4].Value);
                int totalQue = Convert.ToInt32(dgvSection.Rows[rowIndex].Cells[5].Value);
                double totalMarksPerSection = Convert.ToDouble(dgvSection.Rows[rowIndex].Cells[6].Value);
                UpdateSectionInDatabase(sectionNo, name, fromQuestion, toQuestion, negativeMarks, totalQue, totalMarksPerSection, rowIndex);
                // The combo cells are removed only after the database call returns. A thrown error
                // therefore leaves the row in its edit state with the combos still in place.
                RemoveComboBoxFromCell(rowIndex, 2);
                RemoveComboBoxFromCell(rowIndex, 3);
                dgvSection.Rows[rowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.White;
                dgvSection.Rows[rowIndex].Cells["Update"].Value = "Update";
                MessageBox.Show("Section updated successfully.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Errors here are logged with the method name and form name, and shown to the
                // user, since the section is then not saved.
                string functionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, functionName, FormName, lineNumber);
                MessageBox.Show("The section was not updated: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void UpdateSectionInDatabase(string sectionNo, string name, int fromQuestion, int toQuestion, double negativeMarks, int totalQue, double totalMarksPerSection, int rowIndex)
        {
            DbConnecton();

            // The connection is opened only if it is not already open, and it is closed right
            // after ExecuteNonQuery.
            if (connection.State != System.Data.ConnectionState.Open)
            {
                connection.Open();
            }

            string query = @"UPDATE section_master 
                     SET Name = @Name, 
                         UpdatedBy=@UpdatedBy,
                         UpdatedDate=@UpdatedDate,
                         FromQuestion = @FromQuestion, 
                         ToQuestion = @ToQuestion, 
                         NegativeMarks = @NegativeMarks, 
                         TotalQue = @TotalQue, 
                         TotalMarksPerSection = @TotalMarksPerSection 
                     WHERE SectionNo = @SectionNo";

            // The time is sent as text in 24-hour form, so 2:05:09 PM becomes "14:05:09".
            string updatedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            using (var cmd = _dbManager.CreateCommand(query, connection))
            {
                AddParameter(cmd, "@Name", name);
                AddParameter(cmd, "@UpdatedBy", LogUserId);
                AddParameter(cmd, "@UpdatedDate", updatedDate);
                AddParameter(cmd, "@FromQuestion", fromQuestion);
                AddParameter(cmd, "@ToQuestion", toQuestion);
                AddParameter(cmd, "@NegativeMarks", negativeMarks);
                AddParameter(cmd, "@TotalQue", totalQue);
                AddParameter(cmd, "@TotalMarksPerSection", totalMarksPerSection);
                AddParameter(cmd, "@SectionNo", sectionNo);

                int rowsAffected = cmd.ExecuteNonQuery();
                connection.Close();

                // Zero rows affected means no row matched this SectionNo.
                if (rowsAffected > 0)
                {
                    // Update the 'Update' button text
                    dgvSection.Rows[rowIndex].Cells["Update"].Value = "Update";
                }
                else
                {
                    MessageBox.Show("Failed to update section.");
                }
            }
        }
        private void DeleteSection(int rowIndex)
        {
            string message = "Are you sure you want to delete this section?";
            string caption = "Confirmation";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            DialogResult result = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Question);

            if (result == DialogResult.Yes)
            {
                // Remove the row from the DataGridView
                dgvSection.Rows.RemoveAt(rowIndex);

                string text = "Section removed successfully.";
                string caption1 = "Removed";
                MessageBoxButtons buttons1 = MessageBoxButtons.OK;
                MessageBox.Show(text, caption1, buttons1, MessageBoxIcon.Information);
                // Totals are recomputed after the removal so they cover the remaining rows only.
                TotalOfQuetion();
            }
        }
        private void nudNoOfQue_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Clear the existing items in the ToQuestion and FromQuestion ComboBox
                cmbQueFrom.Items.Clear();
                cmbToQuetion.Items.Clear();
                // A value of 0 leaves both lists empty. For example, 3 fills each list with 1, 2,
                // 3.
                int numberValue = Convert.ToInt32(nudNoOfQue.Value);

                // Populate the ComboBox with numbers from 1 to the NumericUpDown value
                for (int i = 1; i <= numberValue; i++)
                {
                    cmbQueFrom.Items.Add(i);
                    cmbToQuetion.Items.Add(i);
                }
            }
            catch (Exception ex)
            {
                string functionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, functionName, FormName, lineNumber);
            }
        }
        /// <summary>
        /// Builds the answer-in-words row that btnSave_Click reads: one column OptAIW1..OptAIWn per
        /// option, keeping the labels already typed in the columns that remain.
        /// </summary>
        private void nudOptionPerQue_TextChanged(object sender, EventArgs e)
        {
            int.TryParse(nudOptionPerQue.Text, out int optionCount);
            while (dgvAnswerInWords.Columns.Count > Math.Max(optionCount, 0))
            {
                dgvAnswerInWords.Columns.RemoveAt(dgvAnswerInWords.Columns.Count - 1);
            }
            for (int i = dgvAnswerInWords.Columns.Count + 1; i <= optionCount; i++)
            {
                dgvAnswerInWords.Columns.Add("OptAIW" + i, "Option " + i);
            }
            if (optionCount > 0 && dgvAnswerInWords.Rows.Count == 0)
            {
                dgvAnswerInWords.Rows.Add();
            }
        }
        #endregion
        #region User defined Function
        private void ShowWarning(string message, string title)
        {
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBox.Show(message, title, buttons, MessageBoxIcon.Warning);
        }
        private void FillInstitutecmb()
        {
            try
            {
                DbConnecton();

                if (connection.State != System.Data.ConnectionState.Open)
                {
                    connection.Open();
                }

                string query;
                // This account with OrgId 0 sees every institute not marked deleted. Everyone else
                // sees only institutes joined to their own non-deleted user row in their
                // organization.
                if (LogUserId == "Obvitra" && OrgId == 0)
                {
                    query = @"SELECT IM.Inid,
                                               IM.Name 
                                        FROM 
                                            Institute_Master IM
                                        WHERE IM.DeleteStatus = 0
                                        ORDER BY 
                                            IM.Name";
                }
                else
                {
                    query = @"SELECT IM.Inid,
                                               IM.Name 
                                        FROM 
                                            Institute_Master IM 
                                        LEFT JOIN 
                                            UserMaster UM 
                                        ON 
                                            UM.InstituteId = IM.Inid
                                        WHERE 
                                            UM.DeleteStatus = 0 
                                            AND IM.DeleteStatus = 0
                                            AND UM.OrganizationId = @OrgId 
                                            AND UM.Email = @LogUserId 
                                        ORDER BY 
                                            IM.Name";
                }

                // Use DatabaseConnectionManager for creating command and data adapter
                var cmd = _dbManager.CreateCommand(query, connection);
                // Both parameters are added in either branch, even though the first query uses
                // neither.
                AddParameter(cmd, "@OrgId", OrgId);
                AddParameter(cmd, "@LogUserId", LogUserId);

                var adapter = _dbManager.CreateDataAdapter(cmd);
                DataTable dt = new DataTable();
                DataTable dt1 = new DataTable();
                // Two tables are filled from the same command so the two institute combos get
                // separate sources and do not share a selected position.
                adapter.Fill(dt);
                adapter.Fill(dt1);
                connection.Close();

                // Insert "--Select--" option for Institute
                DataRow instituteDr = dt.NewRow();
                // The placeholder row uses Inid 0, so a value of 0 from either combo means nothing
                // was picked.
                instituteDr[0] = 0;
                instituteDr[1] = "--Select--";
                dt.Rows.InsertAt(instituteDr, 0);

                DataRow instituteDr1 = dt1.NewRow();
                instituteDr1[0] = 0;
                instituteDr1[1] = "--Select--";
                dt1.Rows.InsertAt(instituteDr1, 0);

                // Set data source and display/value members for Institute ComboBox
                cmbInstitute.DataSource = dt;
                cmbInstitute.DisplayMember = "Name";
                cmbInstitute.ValueMember = "Inid";

                cmbInstitute_S.DataSource = dt1;
                cmbInstitute_S.DisplayMember = "Name";
                cmbInstitute_S.ValueMember = "Inid";
            }
            catch (Exception ex)
            {
                string functionName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, functionName, FormName, lineNumber);
            }
        }
        private void TotalOfQuetion()
        {
            int Quetion = 0, Mark = 0;
            for (int i = 0; i < dgvSection.Rows.Count; i++)
            {
                // Empty cells convert to 0. Convert.ToInt32 rounds a fractional value to the
                // nearest even number, so 2.5 marks counts as 2 and 3.5 as 4.
                Quetion = Quetion + Convert.ToInt32(dgvSection.Rows[i].Cells["TotalQue"].Value);
                Mark = Mark + Convert.ToInt32(dgvSection.Rows[i].Cells["TotMarkPerSection"].Value);
            }
            txtTotalQue.Text = Quetion.ToString();
            txtTotalMark_Section.Text = Mark.ToString();
        }
        #endregion
    }
}
