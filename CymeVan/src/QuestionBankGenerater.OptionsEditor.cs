/*
 * Handles the editing toolbar for OptionsRichTextBox1 and the booklet jumbling grid. Style,
 * colour, alignment, clipboard, image, table and undo/redo buttons act on the box's current
 * selection; QuestiondRichTextBox's selection keeps FontSizeCombo in step. For jumbling,
 * btnSetBltJumb_Click first checks that booklet A holds every question. It then adds one combo
 * column per other booklet to dgvGenExamQue and fills it from Generate_Exam through the shared
 * questionNumbers, questions and questionIds lists. btnSaveBltJumb_Click, whose button the set
 * step reveals, writes each chosen mapping back to Generate_Exam over the shared connection field.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class QuestionBankGenerater : Form
    {
        /// <summary>
        /// Toggles italic on the selection while keeping its other styles, family and size.
        /// SelectionFont is null when the selection mixes fonts, and the click is then ignored.
        /// </summary>
        private void BtnItalic1_Click(object sender, EventArgs e)
        {
            if (OptionsRichTextBox1.SelectionFont == null) return;
            // isBold holds the Italic flag and decides which way the toggle goes; isBlod holds the
            // Bold flag.
            bool isBold = OptionsRichTextBox1.SelectionFont.Italic;
            bool isBlod = OptionsRichTextBox1.SelectionFont.Bold;
            // Masking from the current style carries underline, bold and strikeout over unchanged.
            // For example, Bold|Italic masks to Bold, and because the italic flag was set, italic
            // is not added back, giving Bold.
            FontStyle newStyle = OptionsRichTextBox1.SelectionFont.Style & ~FontStyle.Italic;
            {
                if (isBold)
                {
                    // Italic is already clear in newStyle. The result is the same as leaving
                    // italic unset.
                    newStyle &= ~FontStyle.Italic;
                }
                else
                {
                    newStyle |= FontStyle.Italic;
                }
                if (isBlod)
                {
                    // Bold is already present in newStyle when it was in the current style, so
                    // this OR leaves the value as it is.
                    newStyle |= FontStyle.Bold; 
                }
                // The Font(Font, FontStyle) constructor copies family and size from the current
                // selection font and swaps only the style.
                OptionsRichTextBox1.SelectionFont = new Font(OptionsRichTextBox1.SelectionFont, newStyle);
            }
        }

        /// <summary>
        /// Toggles underline while keeping the other styles, family and size. SelectionFont is
        /// null when the selection mixes fonts, and the click is then ignored.
        /// </summary>
        private void BtnUnderline1_Click(object sender, EventArgs e)
        {
            if (OptionsRichTextBox1.SelectionFont == null) return;
            bool isUnderline = OptionsRichTextBox1.SelectionFont.Underline;
            bool isBolde = OptionsRichTextBox1.SelectionFont.Bold;
            bool isItalic = OptionsRichTextBox1.SelectionFont.Italic;
            // Unlike the italic toggle, this builds the style up from Regular using the captured
            // flags. Strikeout is carried over separately when the font is applied.
            FontStyle newstylee = FontStyle.Regular;
            {
                if (isUnderline)
                {
                    // On Regular this mask changes nothing; it simply leaves underline off.
                    newstylee &= ~FontStyle.Underline;
                }
                else
                {
                    newstylee |= FontStyle.Underline;
                }
                if (isBolde)
                {
                    newstylee |= FontStyle.Bold;
                }
                if (isItalic)
                {
                    newstylee |= FontStyle.Italic;
                }
                // Trace for Bold|Underline|Strikeout: underline is on, so it stays off; Bold is
                // added; Strikeout is ORed back from the current style, giving Bold|Strikeout.
                OptionsRichTextBox1.SelectionFont = new Font(OptionsRichTextBox1.SelectionFont, newstylee | (OptionsRichTextBox1.SelectionFont.Style & FontStyle.Strikeout));
            }
        }

        /// <summary>
        /// Toggles strikeout while keeping the other three styles, family and size. SelectionFont
        /// is null when the selection mixes fonts, and the click is then ignored.
        /// </summary>
        private void StrikethroughButton1_Click(object sender, EventArgs e)
        {
            if (OptionsRichTextBox1.SelectionFont == null) return;
            bool isStrikeout = OptionsRichTextBox1.SelectionFont.Strikeout;
            bool isBoldLock = OptionsRichTextBox1.SelectionFont.Bold;
            bool isItalick = OptionsRichTextBox1.SelectionFont.Italic;
            bool isUnderline = OptionsRichTextBox1.SelectionFont.Underline;
            // The style is rebuilt from Regular plus each captured flag, so all four styles are
            // decided by the code below.
            FontStyle newStylee = FontStyle.Regular;
            {
                if(isStrikeout)
                {
                    newStylee &= ~FontStyle.Strikeout;
                }
                else
                {
                    newStylee |= FontStyle.Strikeout;
                }
                if (isBoldLock)
                {
                    newStylee |= FontStyle.Bold;
                }
                if (isItalick)
                {
                    newStylee |= FontStyle.Italic;
                }
                if (isUnderline)
                {
                    newStylee |= FontStyle.Underline;
                }
                // Trace for Italic only: strikeout is off, so it is added, then Italic, giving
                // Italic|Strikeout.
                OptionsRichTextBox1.SelectionFont = new Font(OptionsRichTextBox1.SelectionFont, newStylee);
            }
        }
        /// <summary>
        /// Opens a colour picker; the using block disposes it, and a cancelled dialog leaves the
        /// text colour as it was.
        /// </summary>
        private void ForeColourButton1_Click(object sender, EventArgs e)
        {
            using (var colorDialog = new ColorDialog())
            {
                if (colorDialog.ShowDialog() == DialogResult.OK)
                {
                    ChangeSelectedTextColor1(colorDialog.Color);
                }
            }
        }

        /// <summary>
        /// Applies the colour only to a non-empty selection; with no selection the user is asked to
        /// select text and nothing changes.
        /// </summary>
        private void ChangeSelectedTextColor1(Color color)
        {
            if (OptionsRichTextBox1.SelectionLength > 0)
            {
                OptionsRichTextBox1.SelectionColor = color;
            }
            else
            {
                MessageBox.Show("Please select text before applying Font Color.");
            }
        }

        /// <summary>
        /// Back-colour counterpart of the fore-colour button, with the same dialog handling.
        /// </summary>
        private void BackColorButton1_Click(object sender, EventArgs e)
        {
            using (var colorDialog = new ColorDialog())
            {
                if (colorDialog.ShowDialog() == DialogResult.OK)
                {
                    ChangeSelectedTextBackColor1(colorDialog.Color);
                }
            }
        }
        /// <summary>
        /// Unlike the fore-colour path, an empty selection here is ignored without any message.
        /// </summary>
        private void ChangeSelectedTextBackColor1(Color color)
        {
            if (OptionsRichTextBox1.SelectionLength > 0)
            {
                OptionsRichTextBox1.SelectionBackColor = color;
            }
        }

        private void btnInsertImagee1_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // The filter limits the picker to the listed image extensions, shown as one entry.
            openFileDialog.Filter = "Image Files(*.jpg; *.jpeg; *.gif; *.png; *.bmp)|*.jpg; *.jpeg; *.gif; *.png; *.bmp";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                displayImage1(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Inserts an image by way of the system clipboard, so whatever the clipboard held before
        /// is replaced by the image.
        /// </summary>
        private void displayImage1(string name)
        {
            var img = Image.FromFile(name);
            Clipboard.SetImage(img);
            // Paste inserts the clipboard image at the caret, replacing any selected text.
            OptionsRichTextBox1.Paste();
        }

        private void TableButton1_Click(object sender, EventArgs e)
        {
            // Shows the rows and columns prompt; BtnOk1_Click reads its two text boxes.
            InsertTablePanel1.Visible = true;
        }

        private void BtnOk1_Click(object sender, EventArgs e)
        {
            // Rows and columns must be whole numbers above zero. A value of 0 would cause a
            // divide-by-zero in the size calculations.
            int rows, cols;
            // TryParse fails on blank or non-numeric text, and the bound checks reject zero and
            // negatives, so both values are at least 1 when the table is built.
            if (!int.TryParse(rowsTextBox1.Text, out rows) || !int.TryParse(columnsTextBox1.Text, out cols) || rows <= 0 || cols <= 0)
            {
                MessageBox.Show("Please enter a number greater than zero for rows and columns.");
                return;
            }
            // The table is built before the prompt is hidden and its inputs cleared, so the next
            // opening starts with empty fields.
            AddTableToRichTextBox1(rows, cols);
            InsertTablePanel1.Visible = false;
            rowsTextBox1.Text = "";
            columnsTextBox1.Text = "";
        }

        /// <summary>
        /// Both cancel buttons reset the prompt the same way: the panel is hidden and both inputs
        /// are cleared.
        /// </summary>
        private void BtnCancelTop1_Click(object sender, EventArgs e)
        {
            InsertTablePanel1.Visible = false;
            rowsTextBox1.Text = "";
            columnsTextBox1.Text = "";
        }

        /// <summary>
        /// Hover and leave handlers form a pair; the leave handler sets fixed colours rather than
        /// remembering the previous ones.
        /// </summary>
        private void BtnCancelTop1_MouseHover(object sender, EventArgs e)
        {
            BtnCancelTop1.BackColor = Color.Red; // Change back color on hover
            BtnCancelTop1.ForeColor = Color.White; // Change fore color on hover
        }

        private void BtnCancelTop1_MouseLeave(object sender, EventArgs e)
        {
            BtnCancelTop1.BackColor = SystemColors.Window; // Restore original back color
            BtnCancelTop1.ForeColor = Color.Black; // Restore original fore color
        }

        private void BtnCancelBottom1_Click(object sender, EventArgs e)
        {
            InsertTablePanel1.Visible = false;
            rowsTextBox1.Text = "";
            columnsTextBox1.Text = "";
        }

        /// <summary>
        /// Builds a rows by cols grid of borderless multiline text boxes and lays it over the rich
        /// text box as a child control. The cells are separate controls, so their text is not part
        /// of the box's own text or RTF.
        /// </summary>
        private void AddTableToRichTextBox1(int rows, int cols)
        {
            TableLayoutPanel tableLayoutPanel = new TableLayoutPanel
            {
                RowCount = rows,
                ColumnCount = cols,
                CellBorderStyle = TableLayoutPanelCellBorderStyle.Single
            };

            // Ensure no columns or rows are currently in the design
            tableLayoutPanel.ColumnStyles.Clear();
            // Clearing any default styles means the loops below leave exactly one style per row
            // and per column.
            tableLayoutPanel.RowStyles.Clear();

            // Set the size of the columns and rows
            for (int r = 0; r < rows; r++)
            {
                // Each row gets an equal percentage share; for rows = 4 every row takes 25F, and
                // the shares add up to 100.
                tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F / rows));
            }
            for (int c = 0; c < cols; c++)
            {
                // Same equal split for columns; cols = 3 gives 33.333F each.
                tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F / cols));
            }




            // Calculate the desired width and height for the text boxes
            int columnWidth = OptionsRichTextBox1.ClientSize.Width / cols;
            // Integer division drops the remainder: a 400 by 200 client area with 3 columns and 3
            // rows gives columnWidth 133 and rowHeight 66.
            int rowHeight = OptionsRichTextBox1.ClientSize.Height / rows;

            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < cols; c++)
                {
                    TextBox txtCell = new TextBox
                    {
                        Multiline = true,
                        Dock = DockStyle.Fill,
                        BorderStyle = BorderStyle.None,
                        TextAlign = HorizontalAlignment.Center
                    };

                    // Every cell shares one click handler, which uses the sender to find the cell.
                    txtCell.Click += TextBox1_Click;

                    // The TableLayoutPanel Add overload takes the column before the row.
                    tableLayoutPanel.Controls.Add(txtCell, c, r);
                    tableLayoutPanel.SetColumnSpan(txtCell, 1);
                    tableLayoutPanel.SetRowSpan(txtCell, 1);

                    // The cells are docked to fill, so the layout engine resizes them to their
                    // percentage cells; these explicit sizes hold only until layout runs.
                    txtCell.Width = columnWidth;
                    txtCell.Height = rowHeight;
                }
            }

            tableLayoutPanel.Size = OptionsRichTextBox1.ClientSize;
            // Docking to fill makes the grid follow the rich text box's client area as the box
            // resizes.
            tableLayoutPanel.Dock = DockStyle.Fill; // Fill the entire RichTextBox

            // Add the TableLayoutPanel to the RichTextBox
            OptionsRichTextBox1.Controls.Add(tableLayoutPanel);
        }

        private void TextBox1_Click(object sender, EventArgs e)
        {
            // A sender that is not a TextBox gives null, and the click is ignored.
            TextBox clickedTextBox = sender as TextBox;
            if (clickedTextBox != null)
            {
                clickedTextBox.Focus();
            }
        }

        /// <summary>
        /// Sets left alignment on the paragraphs the selection touches, then reapplies the
        /// selection's font from its family, size and four style flags.
        /// </summary>
        private void AlignLeftButton1_Click(object sender, EventArgs e)
        {
            if (OptionsRichTextBox1.SelectionLength > 0)
            {
                bool isBold = OptionsRichTextBox1.SelectionFont.Bold;
                bool isItalic = OptionsRichTextBox1.SelectionFont.Italic;
                bool isUnderline = OptionsRichTextBox1.SelectionFont.Underline;
                bool isStrikeout = OptionsRichTextBox1.SelectionFont.Strikeout;
                // Paragraph alignment applies to every paragraph the selection touches, not just
                // the selected characters.
                OptionsRichTextBox1.SelectionAlignment = HorizontalAlignment.Left;
                FontStyle newStyle = FontStyle.Regular;
                if (isBold) newStyle |= FontStyle.Bold;
                if (isItalic) newStyle |= FontStyle.Italic;
                if (isUnderline) newStyle |= FontStyle.Underline;
                if (isStrikeout) newStyle |= FontStyle.Strikeout;
                // This constructor takes the size in points and keeps the captured bold, italic,
                // underline and strikeout flags.
                Font newFont = new Font(OptionsRichTextBox1.SelectionFont.FontFamily, OptionsRichTextBox1.SelectionFont.Size, newStyle);
                OptionsRichTextBox1.SelectionFont = newFont;
            }
            else
            {
                MessageBox.Show("Please select text before applying alignment.");
            }
        }

        /// <summary>
        /// Same steps as the left-align handler, with centre alignment.
        /// </summary>
        private void AlignCenterButton1_Click(object sender, EventArgs e)
        {
            if (OptionsRichTextBox1.SelectionLength > 0)
            {
                bool isBold = OptionsRichTextBox1.SelectionFont.Bold;
                bool isItalic = OptionsRichTextBox1.SelectionFont.Italic;
                bool isUnderline = OptionsRichTextBox1.SelectionFont.Underline;
                bool isStrikeout = OptionsRichTextBox1.SelectionFont.Strikeout;
                OptionsRichTextBox1.SelectionAlignment = HorizontalAlignment.Center;
                FontStyle newStyle = FontStyle.Regular;
                if (isBold) newStyle |= FontStyle.Bold;
                if (isItalic) newStyle |= FontStyle.Italic;
                if (isUnderline) newStyle |= FontStyle.Underline;
                if (isStrikeout) newStyle |= FontStyle.Strikeout;
                OptionsRichTextBox1.SelectionFont = new Font(OptionsRichTextBox1.SelectionFont.FontFamily, OptionsRichTextBox1.SelectionFont.Size, newStyle);
            }
            else
            {
                MessageBox.Show("Please select text before applying alignment.");
            }
        }

        /// <summary>
        /// Same steps as the left-align handler, with right alignment.
        /// </summary>
        private void AlignRightButton1_Click(object sender, EventArgs e)
        {
            if (OptionsRichTextBox1.SelectionLength > 0)
            {
                bool isBold = OptionsRichTextBox1.SelectionFont.Bold;
                bool isItalic = OptionsRichTextBox1.SelectionFont.Italic;
                bool isUnderline = OptionsRichTextBox1.SelectionFont.Underline;
                bool isStrikeout = OptionsRichTextBox1.SelectionFont.Strikeout;
                OptionsRichTextBox1.SelectionAlignment = HorizontalAlignment.Right;
                FontStyle newStyle = FontStyle.Regular;
                if (isBold) newStyle |= FontStyle.Bold;
                if (isItalic) newStyle |= FontStyle.Italic;
                if (isUnderline) newStyle |= FontStyle.Underline;
                if (isStrikeout) newStyle |= FontStyle.Strikeout;
                OptionsRichTextBox1.SelectionFont = new Font(OptionsRichTextBox1.SelectionFont.FontFamily, OptionsRichTextBox1.SelectionFont.Size, newStyle);
            }
            else
            {
                MessageBox.Show("Please select text before applying alignment.");
            }
        }

        /// <summary>
        /// Despite its name, this applies left alignment. It then reapplies left alignment to each
        /// selected line in place, keeping the text and its formatting. RichTextBox uses "\n" internally, so splitting on
        /// Environment.NewLine ("\r\n") typically leaves the text as a single line.
        /// </summary>
        private void JustifyButton1_Click(object sender, EventArgs e)
        {
            if (OptionsRichTextBox1.SelectionLength > 0)
            {
                bool isBold = OptionsRichTextBox1.SelectionFont.Bold;
                bool isItalic = OptionsRichTextBox1.SelectionFont.Italic;
                bool isUnderline = OptionsRichTextBox1.SelectionFont.Underline;
                bool isStrikeout = OptionsRichTextBox1.SelectionFont.Strikeout;
                OptionsRichTextBox1.SelectionAlignment = HorizontalAlignment.Left;
                FontStyle newStyle = FontStyle.Regular;
                if (isBold) newStyle |= FontStyle.Bold;
                if (isItalic) newStyle |= FontStyle.Italic;
                if (isUnderline) newStyle |= FontStyle.Underline;
                if (isStrikeout) newStyle |= FontStyle.Strikeout;
                OptionsRichTextBox1.SelectionFont = new Font(OptionsRichTextBox1.SelectionFont.FontFamily, OptionsRichTextBox1.SelectionFont.Size, newStyle);
                // Splitting yields one element per line; each element is the text between
                // separators.
                string[] lines = OptionsRichTextBox1.SelectedText.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                // The original selection is saved so it can be restored after the per-line
                // selections below.
                int selStart = OptionsRichTextBox1.SelectionStart;
                int selLength = OptionsRichTextBox1.SelectionLength;
                int lineStart = selStart;
                foreach (string line in lines)
                {
                    OptionsRichTextBox1.Select(lineStart, line.Length);
                    OptionsRichTextBox1.SelectionAlignment = HorizontalAlignment.Left;
                    // Advances past the line and its two-character separator. For a selection
                    // starting at 10 with the single line "abc", the loop selects (10, 3) and
                    // lineStart becomes 15.
                    lineStart += line.Length + Environment.NewLine.Length;
                }
                // Restores the user's selection as it was before the loop.
                OptionsRichTextBox1.Select(selStart, selLength);
            }
            else
            {
                MessageBox.Show("Please select text before applying alignment.");
            }
        }

        /// <summary>
        /// Cut runs only with a non-empty selection; otherwise the user is asked to select text.
        /// </summary>
        private void BtnCut1_Click(object sender, EventArgs e)
        {
            if (OptionsRichTextBox1.SelectionLength > 0)
            {
                OptionsRichTextBox1.Cut();
            }
            else
            {
                MessageBox.Show("Please select text before Cut Text.");
            }
        }

        private void BtnCopy1_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(OptionsRichTextBox1.SelectedText))
            {
                // SetText puts only plain text on the clipboard, so formatting is not copied,
                // unlike Cut on the control.
                Clipboard.SetText(OptionsRichTextBox1.SelectedText);
            }
            else
            {
                MessageBox.Show("No text is selected.");
            }
        }

        private void BtnPaste1_Click(object sender, EventArgs e)
        {
            // Pastes whatever the clipboard holds at the caret, including images placed there by
            // the insert-image button.
            OptionsRichTextBox1.Paste();
        }

        private void BtnUndo1_Click(object sender, EventArgs e)
        {
            // Undo is called with no CanUndo check; the redo button checks first and reports when
            // there is nothing to redo.
            OptionsRichTextBox1.Undo();
        }

        private void BtnRedo1_Click(object sender, EventArgs e)
        {
            // Redo runs only when OptionsRichTextBox1 is a direct child of panelQuestionEdit;
            // otherwise the click does nothing.
            if (panelQuestionEdit.Controls.Contains(OptionsRichTextBox1))
            {
                // Assuming OptionsRichTextBox1 is a RichTextBox control
                RichTextBox richTextBox = (RichTextBox)panelQuestionEdit.Controls["OptionsRichTextBox1"];

                if (richTextBox != null)
                {
                    if (richTextBox.CanRedo)
                    {
                        richTextBox.Redo();
                    }
                    else
                    {
                        MessageBox.Show("Nothing to redo.");
                    }
                }
            }
        }

        private void btnClose1_Click(object sender, EventArgs e)
        {
            // Clears the edit panel's contents before hiding the overlay and then the panel
            // itself.
            ClearQuePanelEdit();
            HideOverlay();
            panelQuestionEdit.Visible = false;
        }

        /// <summary>
        /// Hover sets red with white text; leave restores the caption colour with black text.
        /// </summary>
        private void btnClose1_MouseHover(object sender, EventArgs e)
        {
            btnClose1.BackColor = Color.Red;
            btnClose1.ForeColor = Color.White;
        }

        private void btnClose1_MouseLeave(object sender, EventArgs e)
        {
            btnClose1.BackColor = SystemColors.GradientActiveCaption;
            btnClose1.ForeColor = Color.Black;
        }

        private void QuestiondRichTextBox_SelectionChanged(object sender, EventArgs e)
        {
            if (FontSizeCombo != null)
            {
                // SelectionFont is null when the selection spans several fonts, and an empty
                // selection is skipped, so the combo changes only for a single-font selection.
                if (QuestiondRichTextBox.SelectionLength > 0 && FontSizeCombo != null && QuestiondRichTextBox.SelectionFont != null)
                {
                    // Get the selected font size in points.
                    float selectedFontSize = QuestiondRichTextBox.SelectionFont.SizeInPoints;

                    // The size is matched by its text form: 12 points becomes "12" and 10.5
                    // becomes "10.5", so the combo entry must read exactly that. No match leaves
                    // the combo as it is.
                    int searchIndex = FontSizeCombo.FindStringExact(selectedFontSize.ToString());

                    if (searchIndex != -1)
                    {
                        // Temporarily remove event handler to prevent recursive triggering
                        FontSizeCombo.SelectedIndexChanged -= FontSizeCombo_SelectedIndexChanged_1;
                        // With the handler detached, choosing the entry does not run
                        // FontSizeCombo_SelectedIndexChanged_1 and so does not reapply a size to
                        // the text.
                        FontSizeCombo.SelectedIndex = searchIndex;
                        FontSizeCombo.SelectedIndexChanged += FontSizeCombo_SelectedIndexChanged_1;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a combo column named after a booklet to dgvGenExamQue. Its choices are "N.A." and
        /// then 1 to quesno, with the same string used as both value and display text.
        /// </summary>
        private void AddComboBoxColumn(string columnName,int quesno)
        {

            // Create a DataTable to use as the data source
            DataTable comboBoxDataSource = new DataTable();
            comboBoxDataSource.Columns.Add("f_Id", typeof(string));
            comboBoxDataSource.Columns.Add("f_Desc", typeof(string));

            // The data table is built before this check; when the column already exists, nothing
            // is added and the table is discarded, so an existing column keeps its earlier
            // choices.
            if (!dgvGenExamQue.Columns.Contains(columnName))
            {
                // Add the first row as "N.A." for both IDs and Descriptions
                DataRow firstRow = comboBoxDataSource.NewRow();
                firstRow["f_Id"] = "N.A.";
                firstRow["f_Desc"] = "N.A.";
                // On the still-empty table, inserting at position 0 has the same effect as adding;
                // "N.A." becomes the first choice.
                comboBoxDataSource.Rows.InsertAt(firstRow, 0); // Insert at the first position

                // For quesno = 3 the choices are "N.A.", "1", "2", "3". Cell values set elsewhere
                // must be one of these strings to be valid.
                for (int i = 1; i <= quesno; i++)
                {
                    DataRow dataRow = comboBoxDataSource.NewRow();
                    dataRow["f_Id"] = i.ToString();
                    dataRow["f_Desc"] = i.ToString();
                    comboBoxDataSource.Rows.Add(dataRow);
                }

                // Create a new DataGridViewComboBoxColumn
                DataGridViewComboBoxColumn comboBoxColumn = new DataGridViewComboBoxColumn
                {
                    DataSource = comboBoxDataSource,
                    DisplayMember = comboBoxDataSource.Columns[1].ColumnName, // Use the second column as the display text
                    ValueMember = comboBoxDataSource.Columns[0].ColumnName, // Use the first column as the value
                    HeaderText = columnName,
                    Name = columnName
                };
                // DropDownButton shows the drop-down arrow on every cell.
                comboBoxColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
                // Add the combo box column to the DataGridView
                dgvGenExamQue.Columns.Add(comboBoxColumn);
            }
        }

        private void btnSetBltJumb_Click(object sender, EventArgs e)
        {
            try
            {
                // Text that is not a whole number throws here; the exception is caught below and
                // logged, and no columns are added.
                int TotalQues = Convert.ToInt32(txtNoOfQue.Text);

                // Jumbling may start only when booklet A has one non-deleted row per question of
                // the exam.
                if (IsBookletPopulated("A", TotalQues))
                {
                    // Show the save button
                    btnSaveBltJumb.Visible = true;

                    // Dynamically add combo box columns for booklets (excluding 'A')
                    foreach (var booklet in booklets)
                    {
                        // Contains skips every booklet whose name includes the letter A, not only
                        // the booklet named "A".
                        if (!booklet.Contains("A"))
                        {
                            AddComboBoxColumn(booklet, TotalQues);
                        }
                    }

                    // Populate combo box columns for each booklet (excluding 'A')
                    foreach (var booklet in booklets)
                    {
                        if (!booklet.Contains("A"))
                        {

                            // Clear and prepare the question lists
                            if (questionNumbers.Count > 0) questionNumbers.Clear();
                            // The three lists are shared fields and are refilled for each booklet.
                            // Position i in each list comes from the same Generate_Exam row.
                            if (questions.Count > 0) questions.Clear();
                            if (questionIds.Count > 0) questionIds.Clear();

                            // SQL query to fetch questions for the booklet
                            DbConnecton();
                            // Open the connection if it is not already open
                            if (connection.State != ConnectionState.Open)
                            {
                                // The shared connection is opened only when it is not already
                                // open, so each booklet pass can reuse it.
                                connection.Open();
                            }
                            // Reads the booklet's rows, leaving out those with QuestionId or
                            // Question equal to 0, sorted by the Question value.
                            string sql2 = @"SELECT QuestionId, QueNo, Question FROM Generate_Exam
                          WHERE InstId = @InstId AND ExamId = @ExId
                          AND Booklate = @Booklate AND DeleteStatus = 0 AND QuestionId != 0 AND Question != 0 ORDER BY Question";
                            DbCommand cmd2 = _dbManager.CreateCommand(sql2, connection);
                            AddParameter(cmd2, "@InstId", cmbInstitute.SelectedValue);
                            AddParameter(cmd2, "@ExId", cmbExam.SelectedValue);
                            AddParameter(cmd2, "@Booklate", booklet);

                            // Execute the query and populate the lists
                            DbDataReader reader = cmd2.ExecuteReader();
                            if (reader.HasRows)
                            {
                                while (reader.Read())
                                {

                                    // A NULL column is recorded as -1 so the three lists stay the
                                    // same length.
                                    int questionId = reader.IsDBNull(0) ? -1 : reader.GetInt32(0);
                                    int queNo = reader.IsDBNull(1) ? -1 : (int)reader.GetInt32(1);
                                    int questionNo = reader.IsDBNull(2) ? -1 : (int)reader.GetInt32(2);

                                    questionNumbers.Add(queNo);
                                    questions.Add(questionNo);
                                    questionIds.Add(questionId);
                                }
                                reader.Close();
                                // Populate combo box for each row in DataGridView
                                for (int rowIndex = 0; rowIndex < dgvGenExamQue.Rows.Count; rowIndex++)
                                {
                                    int columnIndex = dgvGenExamQue.Columns[booklet].Index;
                                    // The grid's "Question No." value is looked up in the
                                    // booklet's Question values.
                                    int questionNum = Convert.ToInt32(dgvGenExamQue.Rows[rowIndex].Cells["Question No."].Value.ToString());

                                    // Get the corresponding QueNo for this question
                                    int queNo = questions.IndexOf(questionNum);

                                    // IndexOf returns the first match. For example, if booklet B
                                    // returned (QueNo 5, Question 1) and (QueNo 2, Question 2),
                                    // the grid row with Question No. 1 finds index 0, and its B
                                    // cell becomes "5".
                                    if (queNo != -1)
                                    {
                                        if (queNo < questionNumbers.Count)
                                        {

                                            // A QueNo stored as NULL was read as -1 and is shown
                                            // as "N.A.".
                                            if (questionNumbers[queNo] == -1)
                                            {
                                                dgvGenExamQue.Rows[rowIndex].Cells[columnIndex].Value = "N.A.";
                                            }
                                            else
                                            {
                                                dgvGenExamQue.Rows[rowIndex].Cells[columnIndex].Value = questionNumbers[queNo].ToString();
                                            }
                                        }
                                        else
                                        {
                                            dgvGenExamQue.Rows[rowIndex].Cells[columnIndex].Value = "N.A.";
                                        }
                                    }
                                    else
                                    {
                                        dgvGenExamQue.Rows[rowIndex].Cells[columnIndex].Value = "N.A.";
                                    }
                                }
                            }
                            else
                            {
                                // A booklet with no matching rows gets "N.A." in every grid row.
                                for (int rowIndex = 0; rowIndex < dgvGenExamQue.Rows.Count; rowIndex++)
                                {
                                    int columnIndex = dgvGenExamQue.Columns[booklet].Index;

                                    dgvGenExamQue.Rows[rowIndex].Cells[columnIndex].Value = "N.A.";
                                }
                            }
                            reader.Close();
                        }


                    }
                    // The connection is closed once after all booklets are processed.
                    connection.Close();
                }
                else
                {
                    // Hiding the save button keeps a mapping from being saved while booklet A is
                    // incomplete.
                    btnSaveBltJumb.Visible = false;
                    MessageBox.Show("Please set all questions and options inside Booklet A for all sections of the exam before setting Booklet Jumbling.",
                                    "Set All Questions and Options",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // Any failure in the set step is logged with the method name and line number, and
                // no message is shown to the user.
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }




        }

        /// <summary>
        /// Counts the booklet's non-deleted rows for the selected institute and exam and compares
        /// the count with TotalQues. For 50 questions, 49 rows gives false. Errors are logged and
        /// also give false.
        /// </summary>
        private bool IsBookletPopulated(string booklet, int TotalQues)
        {
            try
            {
                DbConnecton();
                // Open the connection if it is not already open
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                string sql = @"SELECT COUNT(QuestionId) FROM Generate_Exam
                     WHERE InstId = @InstId AND ExamId = @ExId AND Booklate = @Booklate
                     AND DeleteStatus = 0";

                DbCommand cmd = _dbManager.CreateCommand(sql, connection);
                AddParameter(cmd, "@InstId", cmbInstitute.SelectedValue);
                AddParameter(cmd, "@ExId", cmbExam.SelectedValue);
                AddParameter(cmd, "@Booklate", booklet);

                // ExecuteScalar returns the single COUNT value, which is converted to int.
                int count = Convert.ToInt32(cmd.ExecuteScalar());

                // The booklet is populated when it holds all questions of the exam
                if (count == TotalQues)
                {
                    return true;
                }
                connection.Close();
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }

            return false;
        }




        /// <summary>
        /// Checks that every non-A booklet cell in the grid has a question number, then updates
        /// each booklet's Generate_Exam row to point at the grid row's question.
        /// </summary>
        private void btnSaveBltJumb_Click(object sender, EventArgs e)
        {
            // One timestamp is taken before any updates, so every row saved in this click gets the
            // same UpdatedDate.
            string updatedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            try
            {
                DbConnecton();

                // Flag to track whether any "N.A." is found
                bool allBookletsValid = true;

                // Loop through rows (questions) in the DataGridView
                foreach (DataGridViewRow row in dgvGenExamQue.Rows)
                {
                    // Loop through each booklet column
                    foreach (var booklet in booklets)
                    {
                        // As in the set step, Contains skips every booklet whose name includes the
                        // letter A.
                        if (!booklet.Contains("A"))
                        {
                            // The null-conditional chain turns a missing cell or an empty value
                            // into null, which the next check treats as unset.
                            var cellValue = row.Cells[booklet]?.Value?.ToString(); // Use ?.ToString() for safe access

                            // If the cell is "N.A." or empty, set the flag to false
                            if (cellValue == "N.A." || string.IsNullOrEmpty(cellValue))
                            {
                                allBookletsValid = false;

                                // Show a message and break out of the loop
                                string questionNo = row.Cells["Question No."].Value?.ToString();
                                // For booklet "B" and question 3 the message reads "Booklet B does
                                // not have a question set for Question No. 3...".
                                string message = $"Booklet {booklet} does not have a question set for Question No. {questionNo}. Please set the question.";
                                MessageBox.Show(message, "Missing Question", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // Returning here skips every update and the refresh, while the
                                // finally block still closes the connection.
                                return; // Stop further processing
                            }
                        }
                    }
                }

                // If all booklets are valid (no "N.A." found), proceed with saving the data
                if (allBookletsValid)
                {
                    foreach (DataGridViewRow row in dgvGenExamQue.Rows)
                    {

                        // Get the question ID from the DataGridView row
                        if (row.Cells["QuestionId"].Value != null && int.TryParse(row.Cells["QuestionId"].Value.ToString(), out int queNo))
                        {
                            // Fetch question, options and answer from QuestionBank and Generate_Exam tables
                            string question = GetQuestionByNumber(queNo);

                            // queNo holds the grid row's QuestionId. The lookups use it as Qid in
                            // QuestionBank and as QuestionId in Generate_Exam.
                            string options = GetOptionsByNumber(queNo);
                            string answer = GetAnswerByNumber(queNo);

                           
                            // The grid's question number is written into each booklet row's
                            // Question column below.
                            int questionNo = Convert.ToInt32(row.Cells["Question No."].Value.ToString());


                            if (question != null && options != null)
                            {
                                int exId = Convert.ToInt32(cmbExam.SelectedValue);
                                string organizationSql = "SELECT OrganizationId FROM Exam_Master WHERE Eid = @Eid";
                                DbCommand orgcmd = _dbManager.CreateCommand(organizationSql, connection);
                                AddParameter(orgcmd, "@Eid", exId);
                                // ExecuteScalar returns null when no Exam_Master row matches, and
                                // that case gives OrgId 0.
                                object OrganizationObj = orgcmd.ExecuteScalar();

                                // Handle the result and convert to int
                                int OrgId = OrganizationObj != null ? Convert.ToInt32(OrganizationObj) : 0;

                                foreach (var booklet in booklets)
                                {
                                    // This check compares the name exactly, so only the booklet
                                    // named "A" is left untouched.
                                    if (booklet != "A") // Don't update Booklet A
                                    {
                                        // Get the Question No from the cell under the booklet column


                                        var queNoo = row.Cells[booklet].Value.ToString();

                                        // The cell holds the QueNo this question takes in the
                                        // booklet; "N.A." means the booklet is skipped for this
                                        // row.
                                        if (queNoo == "N.A.")
                                        {
                                            continue;
                                        }
                                        DbConnecton();
                                        if (connection.State != ConnectionState.Open)
                                        {
                                            connection.Open();
                                        }
                                        // Update the Generate_Exam table for each booklet under its column
                                        string updateSql = @"UPDATE Generate_Exam 
                                                        SET QuestionId = @QueID,Question = @QuestionNo,Answer = @Ans,
                                                            UpdatedBy = @Uby, UpdatedDate = @Updated, Updated_IP_Last = @Updated_IP_Last
                                                        WHERE QueNo = @QueNo AND InstId = @InstId 
                                                        AND ExamId = @ExId 
                                                        AND Booklate = @Booklate AND DeleteStatus = 0";

                                        // Trace: grid row with Question No. 1 and QuestionId 42,
                                        // with B cell "5". Booklet B's row with QueNo 5 gets
                                        // QuestionId 42, Question 1 and the answer stored for
                                        // question 42.
                                        DbCommand updatecmd = _dbManager.CreateCommand(updateSql, connection);

                                        AddParameter(updatecmd, "@QueNo", queNoo);
                                        AddParameter(updatecmd, "@QuestionNo", questionNo);

                                        AddParameter(updatecmd, "@QueID", queNo);
                                        AddParameter(updatecmd, "@Ans", answer);
                                        AddParameter(updatecmd, "@InstId", cmbInstitute.SelectedValue);
                                        AddParameter(updatecmd, "@ExId", cmbExam.SelectedValue);
                                        AddParameter(updatecmd, "@Booklate", booklet);
                                        AddParameter(updatecmd, "@Uby", LogUserId);
                                        AddParameter(updatecmd, "@Updated", updatedDate);
                                        AddParameter(updatecmd, "@Updated_IP_Last", ipAddress);

                                        // Each booklet cell is written as its own UPDATE; earlier
                                        // updates stay in place if a later one throws.
                                        updatecmd.ExecuteNonQuery();
                                    }
                                }
                            }
                        }
                    }
                    // Display success message if everything was valid and saved
                    MessageBox.Show("Booklet jumbling is saved successfully......", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Refresh the page after saving
                cmbBooklate_SelectedIndexChanged(sender, e);
                // After a save the booklet view is reloaded through
                // cmbBooklate_SelectedIndexChanged, and then the edit panel is hidden.
                panelQuestionEdit.Visible = false;
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
            }
            finally
            {
                // Ensure the connection is closed once at the end
                connection.Close();

            }
        }
        /// <summary>
        /// Looks up the non-deleted row for this question number, institute, exam, section and
        /// booklet. It returns "Create" when there is none and "Update" when one is found, setting
        /// the QuestionId field as a side effect. It returns "Error" after logging a failure.
        /// </summary>
        private string CheckUpdateOrInsert(string booklet, string questionNumber1)
        {
            try
            {
                string exist = "";
                DbConnecton();

                // Check if the question already exists in the booklet
                string sql1 = @"select QuestionId from Generate_Exam
                                 where QueNo=@QueNo and InstId=@InstId and ExamId=@ExId and SectionId=@SectionID
                                 and Booklate=@Booklate and DeleteStatus=0";

                DbCommand cmd1 = _dbManager.CreateCommand(sql1, connection);
                AddParameter(cmd1, "@QueNo", questionNumber1);
                AddParameter(cmd1, "@InstId", cmbInstitute.SelectedValue);
                AddParameter(cmd1, "@ExId", cmbExam.SelectedValue);
                AddParameter(cmd1, "@SectionID", cmbSection.SelectedValue);

                AddParameter(cmd1, "@Booklate", booklet);

                DbDataReader reader = _dbManager.CreateDataReader(cmd1);
                if (reader.HasRows)
                {
                    reader.Read();
                    // Only the first matching row is read. A NULL QuestionId turns into "", which
                    // leads to "Create".
                    exist = reader["QuestionId"].ToString();

                    reader.Close();
                }
                else
                {
                    reader.Close();
                }

                // If an existing record is found, update it; otherwise, insert a new one
                if (exist == "")
                {
                    return "Create";
                }
                else
                {
                    // The found id is stored in the shared QuestionId field for whichever code
                    // performs the update.
                    QuestionId = Convert.ToInt32(exist);
                    return "Update";
                }
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError(ex.Message, methodName, FormName, lineNumber);
                return "Error";
            }
        }



        /// <summary>
        /// Returns the question text stored as bytes in QuestionBank, or an empty string when no
        /// row matches. The shared connection must already be open.
        /// </summary>
        private string GetQuestionByNumber(int questionNumber)
        {
            string question = string.Empty;
            string sql = "SELECT Question FROM QuestionBank WHERE Qid = @Qid AND ExamId = @ExamId AND InstId = @InstId AND DeleteStatus = 0";

            using (DbCommand cmd = _dbManager.CreateCommand(sql, connection))
            {
                AddParameter(cmd, "@Qid", questionNumber);
                AddParameter(cmd, "@ExamId", cmbExam.SelectedValue);
                AddParameter(cmd, "@InstId", cmbInstitute.SelectedValue);

                DbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    byte[] questionBytes = (byte[])reader["Question"];
                    // Encoding.Unicode decodes the bytes as UTF-16 little-endian.
                    question = System.Text.Encoding.Unicode.GetString(questionBytes);
                }
                reader.Close();
            }
            return question;
        }
        /// <summary>
        /// Same lookup as GetQuestionByNumber for the Options column; the local variable keeps the
        /// name question.
        /// </summary>
        private string GetOptionsByNumber(int questionNumber)
        {
            string question = string.Empty;
            string sql = "SELECT Options FROM QuestionBank WHERE Qid = @Qid AND ExamId = @ExamId AND InstId = @InstId AND DeleteStatus = 0";

            using (DbCommand cmd = _dbManager.CreateCommand(sql, connection))
            {
                AddParameter(cmd, "@Qid", questionNumber);
                AddParameter(cmd, "@ExamId", cmbExam.SelectedValue);
                AddParameter(cmd, "@InstId", cmbInstitute.SelectedValue);

                DbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    byte[] questionBytes = (byte[])reader["Options"];
                    question = System.Text.Encoding.Unicode.GetString(questionBytes);
                }
                reader.Close();
            }
            return question;
        }

        /// <summary>
        /// Returns the Answer of the first non-deleted Generate_Exam row with this QuestionId,
        /// across any booklet, or an empty string when none matches.
        /// </summary>
        private string GetAnswerByNumber(int questionNumber)
        {
            string answer = string.Empty;
            string sql = @"SELECT Answer
                            FROM Generate_Exam  
                            WHERE QuestionId = @Qid 
                            AND ExamId = @ExamId 
                            AND InstId = @InstId AND DeleteStatus = 0";

            using (DbCommand cmd = _dbManager.CreateCommand(sql, connection))
            {
                AddParameter(cmd, "@Qid", questionNumber);
                AddParameter(cmd, "@ExamId", cmbExam.SelectedValue);
                AddParameter(cmd, "@InstId", cmbInstitute.SelectedValue);

                DbDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // A NULL Answer becomes an empty string through ToString.
                    answer = reader["Answer"].ToString();
                }
                reader.Close();
            }
            return answer;
        }
        /// <summary>
        /// Handles grid data errors, such as a combo cell value that is not among its column's
        /// choices, so the default error dialog does not appear.
        /// </summary>
        private void dgvGenExamQue_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Ignore the error and continue
            e.Cancel = true;
        }

    }
}
