/*
 * Manages nine optional "other details" sections on the exam form. Each section pairs a checkbox
 * with a mark-type combo and, in most cases, a rows box, a columns box and a DataGridView whose
 * shape follows those boxes. Checking a section enables its inputs and shows its grid. Unchecking
 * resets the counts to "1", clears the combo selection and blanks the grid's cells. The count
 * boxes' wrapper handlers forward TextChanged to TextBox_TextChanged, which picks the section by
 * sender and lets UpdateGrid add or remove columns and rows, while Leave forwards to TextBox_Leave
 * for validation. The ShowGrid_ methods all act on the same nine grids, and each call leaves
 * exactly one of them visible.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class ExamMaster : Form
    {
        #region EventHandler

        /// <summary>
        /// Runs when a count box loses focus, through the *_Leave wrappers below. Text that is not
        /// an integer, or is an integer of zero or less, brings up a warning and is replaced by
        /// "1". The field name in the message is the control's Name, lower-cased with underscores
        /// turned to spaces, so SubjectCodeRows reads as "subjectcoderows count".
        /// </summary>
        private void TextBox_Leave(object sender, EventArgs e)
        {
            // sender is expected to be one of the count TextBoxes; the Name and Text reads below
            // depend on that.
            TextBox textBox = sender as TextBox;

            int value;
            // TryParse fails on empty text, decimals, embedded letters and values beyond int range
            // such as "2147483648"; all of these land in the else branch.
            if (int.TryParse(textBox.Text, out value))
            {
                if (value <= 0)
                {
                    MessageBox.Show("Please enter a positive non-zero value for the " + textBox.Name.ToLower().Replace("_", " ") + " count.", "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Assigning Text raises TextChanged, so where the shared handler is attached,
                    // the tied grid is resized to a count of 1 straight away.
                    textBox.Text = "1";
                }
            }
            else
            {
                MessageBox.Show("Please enter a valid integer value for the " + textBox.Name.ToLower().Replace("_", " ") + " count.", "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBox.Text = "1";
            }
        }

        /// <summary>
        /// Shared TextChanged logic for every count box: it warns on an exact 0, then resizes the
        /// grid that belongs to the sender. It does not reset the text, and negative or non-numeric
        /// text passes without a warning here; those cases are left to TextBox_Leave when focus
        /// moves away.
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            TextBox textBox = sender as TextBox;

            // Strips the suffix for the warning text, so SubjectCodeRows and SubjectCodeColumns
            // both become SubjectCode.
            string baseName = textBox.Name.Replace("Rows", "").Replace("Columns", "");

            string replacedText = baseName.Replace("_", " ");

            int value;
            if (int.TryParse(textBox.Text, out value))
            {
                if (value == 0)
                {
                    // The suffix word comes from the end of the control name, so any name that
                    // does not end in Rows is reported with "Columns".
                    MessageBox.Show("Please enter a positive non-zero value for the " + replacedText + " " + (textBox.Name.EndsWith("Rows") ? "Rows" : "Columns") + " count.", "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // The grid update runs even when the text did not parse; UpdateGrid then leaves the
            // grid's shape unchanged but still makes it visible.
            if (textBox == CaptureRollNumberRows || textBox == CaptureRollNumberCoulmns)
            {
                UpdateGridCapRollNo();
            }

            else if (textBox == SubjectCodeRows || textBox == SubjectCodeColumns)
            {
                UpdateGridSubCode();
            }
            else if (textBox == PaperTypeRows || textBox == PaperTypeColumn)
            {
                UpdateGridPaperType();
            }

            else if (textBox == MoNoRows || textBox == MoNoColumns)
            {
                // The mobile number boxes drive dgvOtherDetailsOther1Value. From here on, each
                // OtherN pair drives the grid numbered one higher, matching the prefixes
                // GetColumnName returns.
                UpdateGridMobNo();
            }

            else if (textBox == Other1Rows || textBox == Other1Columns)
            {
                UpdateGridOther1();
            }
            else if (textBox == Other2Rows || textBox == Other2Columns)
            {
                UpdateGridOther2();
            }
            else if (textBox == Other3Rows || textBox == Other3Columns)
            {
                UpdateGridOther3();
            }
            else if (textBox == Other4Rows || textBox == Other4Columns)
            {
                // A sender that matches none of the pairs changes no grid.
                UpdateGridOther4();
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Reshapes a grid to the counts typed in the two boxes and keeps existing cells wherever
        /// they survive: columns are added or removed at the right edge, rows at the bottom. The
        /// grid is made visible before parsing, so it shows even when the counts are unusable.
        /// </summary>
        private void UpdateGrid(System.Windows.Forms.TextBox rowsTextBox, System.Windows.Forms.TextBox columnsTextBox, System.Windows.Forms.DataGridView dataGridView)
        {
            try
            {
                dataGridView.Visible = true; // Make the DataGridView visible
                // The current counts are read before any change, so the add and remove loops
                // compare against the old shape.
                int currentRowCount = dataGridView.RowCount;
                int currentColumnCount = dataGridView.ColumnCount;

                // Parse the number of rows and columns from the TextBoxes
                int newRowCount = 0;
                int newColumnCount = 0;

                // Both counts must parse. If either box is empty or non-numeric, no rows or
                // columns change.
                if (int.TryParse(rowsTextBox.Text, out newRowCount) && int.TryParse(columnsTextBox.Text, out newColumnCount))
                {
                    // Update the number of columns and add/remove columns as needed
                    if (newColumnCount > currentColumnCount)
                    {
                        // New columns are numbered from one past the current count. For example,
                        // going from 2 to 4 columns on the subject code grid adds SubjectCode3 and
                        // SubjectCode4, with headers "Subject Code 3" and "Subject Code 4".
                        for (int i = currentColumnCount + 1; i <= newColumnCount; i++)
                        {
                            DataGridViewTextBoxColumn newTextBoxColumn = new DataGridViewTextBoxColumn();
                            newTextBoxColumn.Name = GetColumnName(dataGridView) + i;
                            newTextBoxColumn.HeaderText = GetColumnHeaderText(dataGridView) + i;
                            dataGridView.Columns.Add(newTextBoxColumn);
                        }
                    }
                    else if (newColumnCount < currentColumnCount)
                    {
                        // Removes from the last column backwards, so each RemoveAt(i - 1) targets
                        // the current last index; going from 5 to 2 removes indices 4, 3 and 2. A
                        // negative count keeps the loop running until i reaches 0, and
                        // RemoveAt(-1) then throws into the catch below after every column is
                        // gone.
                        for (int i = currentColumnCount; i > newColumnCount; i--)
                        {
                            dataGridView.Columns.RemoveAt(i - 1);
                        }
                    }

                    // Update the number of rows and add/remove rows as needed
                    if (newRowCount > currentRowCount)
                    {
                        // Each Rows.Add() appends one empty row with a cell per current column;
                        // going from 3 rows to 5 adds two rows.
                        for (int i = currentRowCount; i < newRowCount; i++)
                        {
                            dataGridView.Rows.Add();
                        }
                    }
                    else if (newRowCount < currentRowCount)
                    {
                        // Deletes from the bottom up, so the indices of rows still to be removed
                        // stay valid; cutting 10 rows to 4 removes rows 9 down to 4.
                        for (int i = currentRowCount - 1; i >= newRowCount; i--)
                        {
                            dataGridView.Rows.RemoveAt(i);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with this method's name, the form name and a line
                // number, not rethrown. A failed resize therefore keeps whatever part of the
                // change already happened, and the form keeps running.
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Maps a grid to the prefix for its column names, and UpdateGrid appends the column number
        /// directly, so Oth2 with column 3 becomes "Oth23". Any grid not listed gets an empty
        /// prefix, so its columns are named by number alone.
        /// </summary>
        private string GetColumnName(System.Windows.Forms.DataGridView dataGridView)
        {
            if (dataGridView == dgvOtherDetailsCapRollNoValue)
            {
                return "CaptureRollNumber";
            }
            else if (dataGridView == dgvOtherDetailsSubCodeValue)
            {
                return "SubjectCode";
            }
            else if (dataGridView == dgvOtherDetailsPaperTypeValue)
            {
                return "PaperType";
            }
            else if (dataGridView == dgvOtherDetailsOMRBarCodeValue)
            {
                return "OMRBarCode";
            }
            else if (dataGridView == dgvOtherDetailsOther1Value)
            {
                return "MobNumber";
            }
            else if (dataGridView == dgvOtherDetailsOther2Value)
            {
                return "Oth1";
            }
            else if (dataGridView == dgvOtherDetailsOther3Value)
            {
                return "Oth2";
            }
            else if (dataGridView == dgvOtherDetailsOther4Value)
            {
                return "Oth3";
            }
            else if (dataGridView == dgvOtherDetailsOther5Value)
            {
                return "Oth4";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Header prefixes that pair with GetColumnName. Each one ends in a space, so the appended
        /// number reads as "Paper Type 2". A grid not listed here gets bare numeric headers such as
        /// "3".
        /// </summary>
        private string GetColumnHeaderText(System.Windows.Forms.DataGridView dataGridView)
        {
            if (dataGridView == dgvOtherDetailsCapRollNoValue)
            {
                return "Capture Roll Number ";
            }
            else if (dataGridView == dgvOtherDetailsSubCodeValue)
            {
                return "Subject Code ";
            }
            else if (dataGridView == dgvOtherDetailsPaperTypeValue)
            {
                return "Paper Type ";
            }
            else if (dataGridView == dgvOtherDetailsOther1Value)
            {
                return "Mobile Number ";
            }
            else if (dataGridView == dgvOtherDetailsOther2Value)
            {
                return "Other1 ";
            }
            else if (dataGridView == dgvOtherDetailsOther3Value)
            {
                return "Other2 ";
            }
            else if (dataGridView == dgvOtherDetailsOther4Value)
            {
                return "Other3 ";
            }
            else if (dataGridView == dgvOtherDetailsOther5Value)
            {
                return "Other4 ";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Sets every cell value to null but keeps all rows and columns, so the grid's shape still
        /// matches whatever the count boxes last produced.
        /// </summary>
        private void ClearDataGridView(System.Windows.Forms.DataGridView dataGridView)
        {
            foreach (System.Windows.Forms.DataGridViewRow row in dataGridView.Rows)
            {
                foreach (System.Windows.Forms.DataGridViewCell cell in row.Cells)
                {
                    cell.Value = null; // Clear the content of the cell
                }
            }
        }

        #endregion
        // for Capture Roll Number grid 

        #region CheckBox1

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Checking enables the roll number inputs. Only when both counts still read "1", the
            // state that unchecking leaves, does it lay out the default 10 x 6 grid, so counts the
            // user has already set survive an uncheck-free re-check.
            if (checkBox1.Checked)
            {
                MarkTypeCRN.Enabled = true;
                CaptureRollNumberRows.Enabled = true;
                CaptureRollNumberCoulmns.Enabled = true;
                if (CaptureRollNumberRows.Text == "1" && CaptureRollNumberCoulmns.Text == "1")
                {
                    // Sets the mark type shown in the combo along with the default layout.
                    MarkTypeCRN.Text = "Rounded Rectangle";

                    int numRows = 10;
                    int numCols = 6;
                    // Setting these texts raises TextChanged, which can reshape the grid through
                    // UpdateGrid before the rows below are rebuilt.
                    CaptureRollNumberRows.Text = numRows.ToString();
                    CaptureRollNumberCoulmns.Text = numCols.ToString();

                    // Create and populate the grid with numbers
                    dgvOtherDetailsCapRollNoValue.Rows.Clear(); // Clear any existing rows

                    // Populate the grid with numbers for 10 rows
                    for (int iRow = 0; iRow < numRows; iRow++)
                    {
                        DataGridViewRow row = new DataGridViewRow();
                        // CreateCells builds one cell per column the grid has now. The clear above
                        // removes rows but not columns, so the grid needs at least six columns for
                        // Cells[5] to exist.
                        row.CreateCells(dgvOtherDetailsCapRollNoValue);

                        // Set the first column to incrementing letters starting from 'A'
                        char startChar = 'A';
                        // The row index offsets the letter: row 0 gets "A", row 3 gets "D" and row
                        // 9 gets "J".
                        int asciiValue = (int)startChar + iRow;
                        row.Cells[0].Value = ((char)asciiValue).ToString();

                        // Fill the remaining columns with the row index
                        for (int iCol = 1; iCol < numCols; iCol++)
                        {
                            // Columns 1 to 5 repeat the row index as a digit, so row 3 reads D, 3,
                            // 3, 3, 3, 3.
                            row.Cells[iCol].Value = iRow.ToString();
                        }

                        dgvOtherDetailsCapRollNoValue.Rows.Add(row);
                    }
                }
                // Called after the rows are filled, so the roll number grid ends up as the only
                // visible one.
                ShowGrid_dgvOtherDetailsCapRollNoValue();
            }
            else
            {
                // Resetting both counts to "1" restores the condition that triggers the defaults
                // on the next check. Where TextChanged is wired, it also shrinks the grid.
                CaptureRollNumberRows.Text = "1";
                CaptureRollNumberCoulmns.Text = "1";
                MarkTypeCRN.SelectedIndex = -1;
                CaptureRollNumberRows.Enabled = false;
                CaptureRollNumberCoulmns.Enabled = false;
                MarkTypeCRN.Enabled = false;
                // Cells are blanked first and the grid is then hidden, so no roll number values
                // stay on screen.
                ClearDataGridView(dgvOtherDetailsCapRollNoValue);
                dgvOtherDetailsCapRollNoValue.Visible = false;
            }
        }

        // Text Changed
        private void UpdateGridCapRollNo()
        {
            // Binds the roll number count boxes to their grid for UpdateGrid.
            UpdateGrid(CaptureRollNumberRows, CaptureRollNumberCoulmns, dgvOtherDetailsCapRollNoValue);
        }

        /// <summary>
        /// Per-control wrapper for the designer. The shared handler decides which grid to resize
        /// from sender, not from this method.
        /// </summary>
        private void CaptureRollNumberRows_TextChanged(object sender, EventArgs e)
        {
            TextBox_TextChanged(sender, e);
        }

        private void CaptureRollNumberCoulmns_TextChanged(object sender, EventArgs e)
        {
            TextBox_TextChanged(sender, e);
        }

        //   Visible Tab
        private void CaptureRollNumberRows_Click(object sender, EventArgs e)
        {
            // Click covers a box that already has focus, where Enter would not fire again. Between
            // the two, touching either count box brings this section's grid forward.
            ShowGrid_dgvOtherDetailsCapRollNoValue();
        }

        private void CaptureRollNumberCoulmns_Click(object sender, EventArgs e)
        {
            ShowGrid_dgvOtherDetailsCapRollNoValue();
        }

        /// <summary>
        /// Enter also fires when the box is reached with the keyboard, for example by tabbing.
        /// </summary>
        private void CaptureRollNumberRows_Enter(object sender, EventArgs e)
        {
            ShowGrid_dgvOtherDetailsCapRollNoValue();
        }

        private void CaptureRollNumberCoulmns_Enter(object sender, EventArgs e)
        {
            ShowGrid_dgvOtherDetailsCapRollNoValue();
        }


        // Leave
        private void CaptureRollNumberRows_Leave(object sender, EventArgs e)
        {
            // Validation runs only on leaving, after every keystroke has already been passed to
            // UpdateGrid.
            TextBox_Leave(sender, e);
        }

        private void CaptureRollNumberCoulmns_Leave(object sender, EventArgs e)
        {

            TextBox_Leave(sender, e);
        }

        #endregion

        #region Grid Visible

        /// <summary>
        /// Shows only the roll number grid by hiding the other eight. Every ShowGrid_ method
        /// follows this pattern, with a different grid set to true.
        /// </summary>
        private void ShowGrid_dgvOtherDetailsCapRollNoValue()
        {
            dgvOtherDetailsCapRollNoValue.Visible = true;
            dgvOtherDetailsSubCodeValue.Visible = false;
            dgvOtherDetailsPaperTypeValue.Visible = false;
            dgvOtherDetailsOMRBarCodeValue.Visible = false;
            dgvOtherDetailsOther1Value.Visible = false;
            dgvOtherDetailsOther2Value.Visible = false;
            dgvOtherDetailsOther3Value.Visible = false;
            dgvOtherDetailsOther4Value.Visible = false;
            dgvOtherDetailsOther5Value.Visible = false;
        }
        #endregion

        #region CheckBox2

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the roll number section, checking here sets up no default layout; the grid
            // keeps whatever shape the count boxes give it.
            if (checkBox2.Checked)
            {
                SubjectCodeRows.Enabled = true;
                SubjectCodeColumns.Enabled = true;
                MarkTypeSC.Enabled = true;
                ShowGrid_dgvOtherDetailsSubCodeValue();
            }
            else
            {
                // When unchecked, the grid is blanked but its Visible state is left unchanged, so
                // it stays on screen if it was the one showing.
                SubjectCodeRows.Text = "1";
                SubjectCodeColumns.Text = "1";
                MarkTypeSC.SelectedIndex = -1;
                SubjectCodeRows.Enabled = false;
                SubjectCodeColumns.Enabled = false;
                MarkTypeSC.Enabled = false;
                ClearDataGridView(dgvOtherDetailsSubCodeValue);
            }
        }

        //Text Changed
        private void UpdateGridSubCode()
        {
            // Binds the subject code count boxes to their grid.
            UpdateGrid(SubjectCodeRows, SubjectCodeColumns, dgvOtherDetailsSubCodeValue);
        }
        /// <summary>
        /// Forwards to the shared handler, which matches sender against SubjectCodeRows.
        /// </summary>
        private void SubjectCodeRows_TextChanged(object sender, EventArgs e)
        {
            TextBox_TextChanged(sender, e);
        }

        private void SubjectCodeColumns_TextChanged(object sender, EventArgs e)
        {
            TextBox_TextChanged(sender, e);
        }


        //   Visible Tab

        private void SubjectCodeRows_Click(object sender, EventArgs e)
        {
            // Brings the subject code grid forward when either of its boxes is clicked.
            ShowGrid_dgvOtherDetailsSubCodeValue();
        }

        private void SubjectCodeColumns_Click(object sender, EventArgs e)
        {
            ShowGrid_dgvOtherDetailsSubCodeValue();
        }

        private void SubjectCodeRows_Enter(object sender, EventArgs e)
        {
            ShowGrid_dgvOtherDetailsSubCodeValue();
        }

        private void SubjectCodeColumns_Enter(object sender, EventArgs e)
        {
            ShowGrid_dgvOtherDetailsSubCodeValue();
        }

        // Leave
        private void SubjectCodeRows_Leave(object sender, EventArgs e)
        {
            // Replaces a non-positive or non-numeric subject code count with "1" when focus
            // leaves.
            TextBox_Leave(sender, e);
        }

        private void SubjectCodeColumns_Leave(object sender, EventArgs e)
        {
            TextBox_Leave(sender, e);
        }
        #endregion

        #region Grid Visible

        /// <summary>
        /// The same one-visible rule, with the subject code grid selected.
        /// </summary>
        private void ShowGrid_dgvOtherDetailsSubCodeValue()
        {
            dgvOtherDetailsCapRollNoValue.Visible = false;
            dgvOtherDetailsSubCodeValue.Visible = true;
            dgvOtherDetailsPaperTypeValue.Visible = false;
            dgvOtherDetailsOMRBarCodeValue.Visible = false;
            dgvOtherDetailsOther1Value.Visible = false;
            dgvOtherDetailsOther2Value.Visible = false;
            dgvOtherDetailsOther3Value.Visible = false;
            dgvOtherDetailsOther4Value.Visible = false;
            dgvOtherDetailsOther5Value.Visible = false;
        }

        #endregion

        #region CheckBox3

        /// <summary>
        /// Also toggles cmbPaperSeries1 together with the paper type inputs, so the series choice
        /// can only be edited while this section is checked.
        /// </summary>
        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox3.Checked)
            {
                PaperTypeRows.Enabled = true;
                PaperTypeColumn.Enabled = true;
                MarkTypePT.Enabled = true;
                ShowGrid_dgvOtherDetailsPaperTypeValue();
                cmbPaperSeries1.Enabled = true;
            }
            else
            {
                PaperTypeRows.Text = "1";
                PaperTypeColumn.Text = "1";
                MarkTypePT.SelectedIndex = -1;
                PaperTypeRows.Enabled = false;
                PaperTypeColumn.Enabled = false;
                MarkTypePT.Enabled = false;
                // Blanks the paper type cells; as with the subject code section, the grid is not
                // hidden.
                ClearDataGridView(dgvOtherDetailsPaperTypeValue);
                cmbPaperSeries1.Enabled = false;
            }
        }

        // Text Changed
        private void UpdateGridPaperType()
        {
            // The columns box for this section is PaperTypeColumn, which is the control the shared
            // handler matches.
            UpdateGrid(PaperTypeRows, PaperTypeColumn, dgvOtherDetailsPaperTypeValue);
        }

        private void PaperTypeRows_TextChanged(object sender, EventArgs e)
        {
            TextBox_TextChanged(sender, e);
        }

        private void PaperTypeColumn_TextChanged(object sender, EventArgs e)
        {
            TextBox_TextChanged(sender, e);
        }


        //   Visible Tab

        private void PaperTypeRows_Click(object sender, EventArgs e)
        {
            // Brings the paper type grid forward when either of its boxes is clicked.
            ShowGrid_dgvOtherDetailsPaperTypeValue();
        }

        private void PaperTypeColumn_Click(object sender, EventArgs e)
        {
            ShowGrid_dgvOtherDetailsPaperTypeValue();
        }

        private void PaperTypeRows_Enter(object sender, EventArgs e)
        {
            ShowGrid_dgvOtherDetailsPaperTypeValue();
        }

        private void PaperTypeColumn_Enter(object sender, EventArgs e)
        {
            ShowGrid_dgvOtherDetailsPaperTypeValue();
        }


        // Leave
        private void PaperTypeRows_Leave(object sender, EventArgs e)
        {
            // Replaces a non-positive or non-numeric paper type count with "1" when focus leaves.
            TextBox_Leave(sender, e);
        }

        private void PaperTypeColumn_Leave(object sender, EventArgs e)
        {
            TextBox_Leave(sender, e);
        }
        #endregion

        #region Grid Visible

        /// <summary>
        /// The same one-visible rule, with the paper type grid selected.
        /// </summary>
        private void ShowGrid_dgvOtherDetailsPaperTypeValue()
        {
            dgvOtherDetailsSubCodeValue.Visible = false;
            dgvOtherDetailsCapRollNoValue.Visible = false;
            dgvOtherDetailsPaperTypeValue.Visible = true;
            dgvOtherDetailsOMRBarCodeValue.Visible = false;
            dgvOtherDetailsOther1Value.Visible = false;
            dgvOtherDetailsOther2Value.Visible = false;
            dgvOtherDetailsOther3Value.Visible = false;
            dgvOtherDetailsOther4Value.Visible = false;
            dgvOtherDetailsOther5Value.Visible = false;
        }
        #endregion

        #region CheckBox4

        /// <summary>
        /// This section has only a mark-type combo: no count boxes and no grid resizing are tied to
        /// it here.
        /// </summary>
        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox4.Checked)
            {
                MarkTypeOMRSB.Enabled = true;
            }
            else
            {
                MarkTypeOMRSB.SelectedIndex = -1;
                MarkTypeOMRSB.Enabled = false;
            }
        }

        #region Grid Visible

        /// <summary>
        /// Shows the OMR bar code grid alone and hides the other eight.
        /// </summary>
        private void ShowGrid_dgvOtherDetailsOMRBarCodeValue()
        {
            dgvOtherDetailsSubCodeValue.Visible = false;
            dgvOtherDetailsCapRollNoValue.Visible = false;
            dgvOtherDetailsPaperTypeValue.Visible = false;
            dgvOtherDetailsOMRBarCodeValue.Visible = true;
            dgvOtherDetailsOther1Value.Visible = false;
            dgvOtherDetailsOther2Value.Visible = false;
            dgvOtherDetailsOther3Value.Visible = false;
            dgvOtherDetailsOther4Value.Visible = false;
            dgvOtherDetailsOther5Value.Visible = false;
        }
        #endregion
        #endregion

        #region CheckBox5

        /// <summary>
        /// Mobile number section. Like the roll number section, it applies defaults only when both
        /// counts read "1", here a 10 x 10 layout, and its grid is dgvOtherDetailsOther1Value.
        /// </summary>
        private void checkBox5_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox5.Checked)
            {
                MarkTypeMN.Enabled = true;
                MoNoRows.Enabled = true;
                MoNoColumns.Enabled = true;
                if (MoNoRows.Text == "1" && MoNoColumns.Text == "1")
                {
                    // Sets the mark type in the combo alongside the default counts.
                    MarkTypeMN.Text = "Rounded Rectangle";

                    int numRows = 10;
                    int numCols = 10;
                    // As in the roll number section, these assignments can reshape the grid
                    // through TextChanged before it is cleared and rebuilt below.
                    MoNoRows.Text = numRows.ToString();
                    MoNoColumns.Text = numCols.ToString();

                    // Create and populate the grid with numbers
                    dgvOtherDetailsOther1Value.Rows.Clear(); // Clear any existing rows

                    // Populate the grid with numbers for 10 rows
                    for (int iRow = 0; iRow < numRows; iRow++)
                    {
                        DataGridViewRow row = new DataGridViewRow();
                        // Cells come from the grid's current columns and are filled up to index 9,
                        // so the grid must already have ten columns.
                        row.CreateCells(dgvOtherDetailsOther1Value);

                        // Every column in a row gets the same value, (iRow + 1) % 10: rows 0 to 8
                        // read 1 to 9, and row 9 reads 0.
                        for (int iCol = 0; iCol < numCols; iCol++)
                        {
                            // Calculate the value cyclically between 1 and 0
                            int value = ((iRow + 1) % numRows);

                            // Set the value as a string in the column
                            row.Cells[iCol].Value = value.ToString();
                        }

                        dgvOtherDetailsOther1Value.Rows.Add(row);
                    }
                }
                // Called after filling, so the mobile number grid is the only one visible.
                ShowGrid_dgvOtherDetailsOther1Value();
            }
            else
            {
                // Resetting to "1" re-arms the 10 x 10 defaults for the next check.
                MoNoRows.Text = "1";
                MoNoColumns.Text = "1";
                MarkTypeMN.SelectedIndex = -1;
                MoNoRows.Enabled = false;
                MoNoColumns.Enabled = false;
                MarkTypeMN.Enabled = false;
                ClearDataGridView(dgvOtherDetailsOther1Value);
                // Like the roll number section, this one hides its grid after blanking it.
                dgvOtherDetailsOther1Value.Visible = false;
            }
        }

        // Text Changed
        private void UpdateGridMobNo()
        {
            // The mobile number boxes feed the grid named Other1, which GetColumnName labels
            // MobNumber.
            UpdateGrid(MoNoRows, MoNoColumns, dgvOtherDetailsOther1Value);
        }

        /// <summary>
        /// The shared handler picks the grid from sender, so the grid that is resized depends on
        /// which box raised the event, not on this method's name.
        /// </summary>
        private void Other1Rows_TextChanged(object sender, EventArgs e)
        {
            TextBox_TextChanged(sender, e);
        }

        private void Other1Columns_TextChanged(object sender, EventArgs e)
        {
            TextBox_TextChanged(sender, e);
        }


        //   Visible Tab

        private void Other1Rows_Click(object sender, EventArgs e)
        {
            // Shows dgvOtherDetailsOther1Value, the mobile number grid.
            ShowGrid_dgvOtherDetailsOther1Value();
        }

        private void Other1Columns_Click(object sender, EventArgs e)
        {
            ShowGrid_dgvOtherDetailsOther1Value();
        }

        private void Other1Rows_Enter(object sender, EventArgs e)
        {
            ShowGrid_dgvOtherDetailsOther1Value();
        }

        private void Other1Columns_Enter(object sender, EventArgs e)
        {
            ShowGrid_dgvOtherDetailsOther1Value();
        }


        // Leave
        private void Other1Rows_Leave(object sender, EventArgs e)
        {
            // Validates whichever count box raised Leave, resetting a bad value to "1".
            TextBox_Leave(sender, e);
        }

        private void Other1Columns_Leave(object sender, EventArgs e)
        {
            TextBox_Leave(sender, e);
        }
        #endregion


        #region Grid Visible

        /// <summary>
        /// The same one-visible rule, with the mobile number grid selected.
        /// </summary>
        private void ShowGrid_dgvOtherDetailsOther1Value()
        {
            dgvOtherDetailsSubCodeValue.Visible = false;
            dgvOtherDetailsCapRollNoValue.Visible = false;
            dgvOtherDetailsPaperTypeValue.Visible = false;
            dgvOtherDetailsOMRBarCodeValue.Visible = false;
            dgvOtherDetailsOther1Value.Visible = true;
            dgvOtherDetailsOther2Value.Visible = false;
            dgvOtherDetailsOther3Value.Visible = false;
            dgvOtherDetailsOther4Value.Visible = false;
            dgvOtherDetailsOther5Value.Visible = false;
        }
        #endregion

        #region CheckBox6

        /// <summary>
        /// Enables the Other1 inputs; their grid is dgvOtherDetailsOther2Value.
        /// </summary>
        private void checkBox6_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox6.Checked)
            {
                Other1Rows.Enabled = true;
                Other1Columns.Enabled = true;
                MarkTypeO1.Enabled = true;
                ShowGrid_dgvOtherDetailsOther2Value();
            }
            else
            {
                Other1Rows.Text = "1";
                Other1Columns.Text = "1";
                MarkTypeO1.SelectedIndex = -1;
                Other1Rows.Enabled = false;
                Other1Columns.Enabled = false;
                MarkTypeO1.Enabled = false;
                // Blanks dgvOtherDetailsOther2Value, the grid tied to the Other1 boxes, without
                // hiding it.
                ClearDataGridView(dgvOtherDetailsOther2Value);
            }
        }

        // Text Changed
        private void UpdateGridOther1()
        {
            // The Other1 boxes resize dgvOtherDetailsOther2Value, whose columns are prefixed
            // "Oth1".
            UpdateGrid(Other1Rows, Other1Columns, dgvOtherDetailsOther2Value);
        }

        /// <summary>
        /// Forwards to the shared handler; the sender decides which grid changes.
        /// </summary>
        private void Other2Rows_TextChanged(object sender, EventArgs e)
        {
            TextBox_TextChanged(sender, e);
        }

        private void Other2Columns_TextChanged(object sender, EventArgs e)
        {
            TextBox_TextChanged(sender, e);
        }


        //   Visible Tab

        private void Other2Rows_Click(object sender, EventArgs e)
        {
            // Shows dgvOtherDetailsOther2Value, the grid resized by the Other1 boxes.
            ShowGrid_dgvOtherDetailsOther2Value();
        }

        private void Other2Columns_Click(object sender, EventArgs e)
        {
            ShowGrid_dgvOtherDetailsOther2Value();
        }

        private void Other2Rows_Enter(object sender, EventArgs e)
        {
            ShowGrid_dgvOtherDetailsOther2Value();
        }

        private void Other2Columns_Enter(object sender, EventArgs e)

        {
            ShowGrid_dgvOtherDetailsOther2Value();
        }


        // Leave
        private void Other2Rows_Leave(object sender, EventArgs e)
        {
            TextBox_Leave(sender, e);
        }

        private void Other2Columns_Leave(object sender, EventArgs e)
        {
            TextBox_Leave(sender, e);
        }
        #endregion


        #region Grid Visible

        /// <summary>
        /// The same one-visible rule, with the Other2 grid selected.
        /// </summary>
        private void ShowGrid_dgvOtherDetailsOther2Value()
        {
            dgvOtherDetailsSubCodeValue.Visible = false;
            dgvOtherDetailsCapRollNoValue.Visible = false;
            dgvOtherDetailsPaperTypeValue.Visible = false;
            dgvOtherDetailsOMRBarCodeValue.Visible = false;
            dgvOtherDetailsOther1Value.Visible = false;
            dgvOtherDetailsOther2Value.Visible = true;
            dgvOtherDetailsOther3Value.Visible = false;
            dgvOtherDetailsOther4Value.Visible = false;
            dgvOtherDetailsOther5Value.Visible = false;
        }
        #endregion

        #region CheckBox7

        /// <summary>
        /// Enables the Other2 inputs; their grid is dgvOtherDetailsOther3Value.
        /// </summary>
        private void checkBox7_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox7.Checked)
            {
                Other2Rows.Enabled = true;
                Other2Columns.Enabled = true;
                MarkTypeO2.Enabled = true;
                ShowGrid_dgvOtherDetailsOther3Value();
            }
            else
            {
                Other2Rows.Text = "1";
                Other2Columns.Text = "1";
                MarkTypeO2.SelectedIndex = -1;
                Other2Rows.Enabled = false;
                Other2Columns.Enabled = false;
                MarkTypeO2.Enabled = false;
                // Blanks the Other2 section's grid, dgvOtherDetailsOther3Value, and leaves it
                // visible.
                ClearDataGridView(dgvOtherDetailsOther3Value);
            }
        }

        // Text Changed
        private void UpdateGridOther2()
        {
            // The Other2 boxes resize dgvOtherDetailsOther3Value, whose columns are prefixed
            // "Oth2".
            UpdateGrid(Other2Rows, Other2Columns, dgvOtherDetailsOther3Value);
        }

        private void Other3Rows_TextChanged(object sender, EventArgs e)
        {
            TextBox_TextChanged(sender, e);
        }

        private void Other3Columns_TextChanged(object sender, EventArgs e)
        {
            TextBox_TextChanged(sender, e);
        }


        //   Visible Tab

        private void Other3Rows_Click(object sender, EventArgs e)
        {
            // Shows dgvOtherDetailsOther3Value alone.
            ShowGrid_dgvOtherDetailsOther3Value();
        }

        private void Other3Columns_Click(object sender, EventArgs e)
        {
            ShowGrid_dgvOtherDetailsOther3Value();
        }

        private void Other3Rows_Enter(object sender, EventArgs e)
        {
            ShowGrid_dgvOtherDetailsOther3Value();
        }

        private void Other3Columns_Enter(object sender, EventArgs e)
        {
            ShowGrid_dgvOtherDetailsOther3Value();
        }


        // Leave
        private void Other3Rows_Leave(object sender, EventArgs e)
        {
            TextBox_Leave(sender, e);
        }

        private void Other3Columns_Leave(object sender, EventArgs e)
        {
            TextBox_Leave(sender, e);
        }
        #endregion


        #region Grid Visible

        /// <summary>
        /// The same one-visible rule, with the Other3 grid selected.
        /// </summary>
        private void ShowGrid_dgvOtherDetailsOther3Value()
        {
            dgvOtherDetailsSubCodeValue.Visible = false;
            dgvOtherDetailsCapRollNoValue.Visible = false;
            dgvOtherDetailsPaperTypeValue.Visible = false;
            dgvOtherDetailsOMRBarCodeValue.Visible = false;
            dgvOtherDetailsOther1Value.Visible = false;
            dgvOtherDetailsOther2Value.Visible = false;
            dgvOtherDetailsOther3Value.Visible = true;
            dgvOtherDetailsOther4Value.Visible = false;
            dgvOtherDetailsOther5Value.Visible = false;
        }
        #endregion

        #region CheckBox8

        /// <summary>
        /// Enables the Other3 inputs; their grid is dgvOtherDetailsOther4Value.
        /// </summary>
        private void checkBox8_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox8.Checked)
            {
                Other3Rows.Enabled = true;
                Other3Columns.Enabled = true;
                MarkTypeO3.Enabled = true;
                ShowGrid_dgvOtherDetailsOther4Value();
            }
            else
            {
                Other3Rows.Text = "1";
                Other3Columns.Text = "1";
                MarkTypeO3.SelectedIndex = -1;
                Other3Rows.Enabled = false;
                Other3Columns.Enabled = false;
                MarkTypeO3.Enabled = false;
                // Blanks dgvOtherDetailsOther4Value and leaves it visible.
                ClearDataGridView(dgvOtherDetailsOther4Value);
            }
        }

        // Text Changed
        private void UpdateGridOther3()
        {
            // The Other3 boxes resize dgvOtherDetailsOther4Value, whose columns are prefixed
            // "Oth3".
            UpdateGrid(Other3Rows, Other3Columns, dgvOtherDetailsOther4Value);
        }

        private void Other4Rows_TextChanged(object sender, EventArgs e)
        {
            TextBox_TextChanged(sender, e);
        }

        private void Other4Columns_TextChanged(object sender, EventArgs e)
        {
            TextBox_TextChanged(sender, e);
        }


        //   Visible Tab

        private void Other4Rows_Click(object sender, EventArgs e)
        {
            // Shows dgvOtherDetailsOther4Value alone.
            ShowGrid_dgvOtherDetailsOther4Value();
        }

        private void Other4Columns_Click(object sender, EventArgs e)
        {
            ShowGrid_dgvOtherDetailsOther4Value();
        }

        private void Other4Rows_Enter(object sender, EventArgs e)
        {
            ShowGrid_dgvOtherDetailsOther4Value();
        }

        private void Other4Columns_Enter(object sender, EventArgs e)
        {
            ShowGrid_dgvOtherDetailsOther4Value();
        }


        // Leave
        private void Other4Rows_Leave(object sender, EventArgs e)
        {
            TextBox_Leave(sender, e);
        }

        private void Other4Columns_Leave(object sender, EventArgs e)
        {
            TextBox_Leave(sender, e);
        }
        #endregion


        #region Grid Visible

        /// <summary>
        /// The same one-visible rule, with the Other4 grid selected.
        /// </summary>
        private void ShowGrid_dgvOtherDetailsOther4Value()
        {
            dgvOtherDetailsSubCodeValue.Visible = false;
            dgvOtherDetailsCapRollNoValue.Visible = false;
            dgvOtherDetailsPaperTypeValue.Visible = false;
            dgvOtherDetailsOMRBarCodeValue.Visible = false;
            dgvOtherDetailsOther1Value.Visible = false;
            dgvOtherDetailsOther2Value.Visible = false;
            dgvOtherDetailsOther3Value.Visible = false;
            dgvOtherDetailsOther4Value.Visible = true;
            dgvOtherDetailsOther5Value.Visible = false;
        }
        #endregion

        #region CheckBox9

        /// <summary>
        /// Enables the Other4 inputs; their grid is dgvOtherDetailsOther5Value, the last of the
        /// nine.
        /// </summary>
        private void checkBox9_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox9.Checked)
            {
                Other4Rows.Enabled = true;
                Other4Columns.Enabled = true;
                MarkTypeO4.Enabled = true;
                ShowGrid_dgvOtherDetailsOther5Value();
            }
            else
            {
                Other4Rows.Text = "1";
                Other4Columns.Text = "1";
                MarkTypeO4.SelectedIndex = -1;
                Other4Rows.Enabled = false;
                Other4Columns.Enabled = false;
                MarkTypeO4.Enabled = false;
                // Blanks dgvOtherDetailsOther5Value and leaves it visible.
                ClearDataGridView(dgvOtherDetailsOther5Value);
            }
        }

        // Text Changed
        private void UpdateGridOther4()
        {
            // The Other4 boxes resize dgvOtherDetailsOther5Value, whose columns are prefixed
            // "Oth4" with headers starting "Other4 ".
            UpdateGrid(Other4Rows, Other4Columns, dgvOtherDetailsOther5Value);
        }

        private void Other5Rows_TextChanged(object sender, EventArgs e)
        {
            TextBox_TextChanged(sender, e);
        }

        private void Other5Columns_TextChanged(object sender, EventArgs e)
        {
            TextBox_TextChanged(sender, e);
        }


        //   Visible Tab

        private void Other5Rows_Click(object sender, EventArgs e)
        {
            // Shows dgvOtherDetailsOther5Value alone.
            ShowGrid_dgvOtherDetailsOther5Value();
        }

        private void Other5Columns_Click(object sender, EventArgs e)
        {
            ShowGrid_dgvOtherDetailsOther5Value();
        }

        private void Other5Rows_Enter(object sender, EventArgs e)
        {
            ShowGrid_dgvOtherDetailsOther5Value();
        }

        private void Other5Columns_Enter(object sender, EventArgs e)
        {
            ShowGrid_dgvOtherDetailsOther5Value();
        }


        // Leave
        private void Other5Rows_Leave(object sender, EventArgs e)
        {
            // Validates whichever count box raised Leave, resetting a bad value to "1".
            TextBox_Leave(sender, e);
        }

        private void Other5Columns_Leave(object sender, EventArgs e)
        {
            TextBox_Leave(sender, e);
        }
        #endregion

        #region Grid Visible

        /// <summary>
        /// The last of the one-visible methods, with the Other5 grid selected.
        /// </summary>
        private void ShowGrid_dgvOtherDetailsOther5Value()
        {
            dgvOtherDetailsSubCodeValue.Visible = false;
            dgvOtherDetailsCapRollNoValue.Visible = false;
            dgvOtherDetailsPaperTypeValue.Visible = false;
            dgvOtherDetailsOMRBarCodeValue.Visible = false;
            dgvOtherDetailsOther1Value.Visible = false;
            dgvOtherDetailsOther2Value.Visible = false;
            dgvOtherDetailsOther3Value.Visible = false;
            dgvOtherDetailsOther4Value.Visible = false;
            dgvOtherDetailsOther5Value.Visible = true;
        }
        #endregion
    }
}
