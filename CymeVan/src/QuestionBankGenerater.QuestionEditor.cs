/*
 * Loads the questions generated for one booklet of an exam section into a grid, and handles the
 * formatting toolbars of the question and option rich text editors. When the booklet combo
 * changes, the handler checks the View right and sets which import, export and jump buttons show.
 * It then reads the section header into text boxes and, for booklet "A", the booklets list. Last,
 * it fills dgvGenExamQue from a second query whose RTF blobs go through ConvertRtfToPlainText. The
 * toolbar handlers act on the current selection of QuestiondRichTextBox or OptionsRichTextBox1,
 * each rebuilding the selection's Font from its style flags. Font size changes apply only while
 * the form-level userInteracted flag is true.
 */
using MetroFramework.Controls;
using Microsoft.VisualBasic;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Security.AccessControl;
using System.Text;
using System.Windows.Forms;
using Font = System.Drawing.Font;
using TextBox = System.Windows.Forms.TextBox;


namespace CymeVan
{
    public partial class QuestionBankGenerater : Form
    {
        #region ComboBox SelectedIndex Change

        /// <summary>
        /// Both queries below share the same four parameters, taken from the institute, exam,
        /// section and booklet combos, so those combos must hold valid selections before a booklet
        /// is picked. Database errors are logged, not shown to the user.
        /// </summary>
        private void cmbBooklate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The right is checked before anything else, so a user without View gets the warning
            // and the buttons and grid are left exactly as they were.
            bool ViewPermission = roleRightManager.CheckRight(RightsFormName, "View");
            if (!ViewPermission)
            {
                MessageBox.Show("You do not have permission to view data in the " + RightsSubMenu + " module.", "Access Denied",
                  MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // For index 0 the handler does nothing at all: no button changes, no query, and the
            // grid keeps its old rows.
            if (cmbBooklate.SelectedIndex != 0)
            {
                // Booklet "A" with more than two combo items shows the jump, import and export
                // buttons and moves jump and clear to fixed spots. "A" with exactly two items
                // shows only import and export, leaving the jump button and clear position as they
                // were. Any other booklet hides import, export, jump and save-jump, and moves
                // clear to (924, 29), the jump button's spot.
                if(cmbBooklate.Text=="A" && cmbBooklate.Items.Count>2)
                {
                    btnSetBltJumb.Visible = true;
                    btnImport.Visible = true;
                    btnExport.Visible = true;
                    btnSetBltJumb.Location = new Point(924, 29);
                    btnClear.Location = new Point(1117, 29);
                }
                else if (cmbBooklate.Text == "A" && cmbBooklate.Items.Count == 2)
                {
                    btnImport.Visible = true;
                    btnExport.Visible = true;
                }
                else
                {
                    btnImport.Visible = false;
                    btnExport.Visible = false;
                    btnSetBltJumb.Visible = false;
                    btnSaveBltJumb.Visible = false;
                    btnClear.Location = new Point(924, 29);
                }

                try
                {
                    // Clearing both the data source and the columns drops the previous booklet's
                    // rows and its EditEQB button column, so only one button column exists after
                    // the new one is added below.
                    dgvGenExamQue.DataSource = null;
                    dgvGenExamQue.Columns.Clear();                    

                    // Both commands below run on the form's shared connection field, which this
                    // call prepares and which is closed again on each path that returns normally.
                    DbConnecton();

                    // Header query. It selects GE.QuestionId, so DISTINCT still yields one row per
                    // question. The section and exam fields come from joins on exam and section
                    // and match on every row, so reading only the first row is enough.
                    string Query3 = @"select DISTINCT GE.QuestionId,EM.OptionPerQue,
	                                                            GE.Booklate,
	                                                            SM.FromQuestion [FromQue],
	                                                            SM.ToQuestion [ToQue],
	                                                            SM.TotalQue [TotQue],
	                                                            SM.TotalMarksPerSection [TotMark],
	                                                            EM.Paper_Series
                                                            FROM Generate_Exam GE
                                                            LEFT JOIN Exam_Master EM ON EM.Eid = GE.ExamId
									                        LEFT JOIN Section_Master SM ON SM.ExamId = GE.ExamId AND SM.Sid = GE.SectionId
                                                            where  GE.DeleteStatus=0 and GE.InstId=@InstID
                                                            and GE.ExamId=@ExId and GE.SectionId=@SectionId
                                                            and GE.Booklate=@Bl";
                    using(DbCommand command3 = _dbManager.CreateCommand(Query3, connection))
                    {
                        AddParameter(command3, "@InstID", cmbInstitute.SelectedValue);
                        AddParameter(command3, "@ExId", cmbExam.SelectedValue);
                        AddParameter(command3, "@SectionId", cmbSection.SelectedValue);
                        AddParameter(command3, "@Bl", cmbBooklate.SelectedValue);

                        using (DbDataReader reader = _dbManager.CreateDataReader(command3))
                        {
                            // With rows, only the first is read to fill the header boxes; the
                            // per-question rows are loaded by the second query.
                            if (reader.HasRows)
                            {
                                reader.Read();
                                txtOptPerQue.Text= reader["OptionPerQue"].ToString();
                                txtBooklate.Text= reader["Booklate"].ToString();
                                txtFromQue.Text = reader["FromQue"].ToString();
                                txtToQue.Text = reader["ToQue"].ToString();
                                txtTotQuePSection.Text = reader["TotQue"].ToString();
                                txtTotMarkPerSection.Text = reader["TotMark"].ToString();
                                // The booklets list is replaced only for booklet "A". Paper_Series
                                // is split on commas and trimmed, e.g. "A, B ,C" becomes ["A",
                                // "B", "C"]; for other booklets the list keeps whatever it last
                                // held.
                                if (cmbBooklate.Text == "A")
                                {              
                                    string BookletsUniqueIndentifier = reader["Paper_Series"].ToString();
                                    booklets = BookletsUniqueIndentifier.Split(',').Select(b => b.Trim()).ToList();
                                }
                                reader.Close();
                            }
                            else
                            {
                                // No header row means no generated questions for this booklet. The
                                // reader and connection are closed before returning, and the grid
                                // stays empty because it was cleared above.
                                string message = "There is no record with this section of exam.";
                                string title = "No Records";
                                MessageBoxButtons buttons = MessageBoxButtons.OK;
                                MessageBox.Show(message, title, buttons, MessageBoxIcon.Warning);
                                reader.Close();
                                connection.Close();
                                return;
                            }
                        }
                    }                    

                    // One row per generated question, ordered by QueNo. The left join on exam and
                    // Qid brings in the question bank's Question and Options blobs, which are
                    // DBNull when no bank row matches.
                    string Query = @"select DISTINCT GE.ID,
		                                            GE.QuestionId,GE.Sr_No,
		                                            GE.QueNo,Marks,GE.NegativeMarks,
		                                            GE.Question as BookletAQuestion,GE.Answer,
		                                            GE.OptionPerQue,GE.Booklate,
		                                            QB.Question,QB.Options
                                            from Generate_Exam GE
                                            left join QuestionBank QB ON QB.ExamId = GE.ExamId AND QB.Qid = GE.QuestionId 
                                            where  GE.DeleteStatus=0 
                                            and GE.InstId=@InstID 
                                            and GE.ExamId=@ExId 
                                            and GE.SectionId=@SectionId 
                                            and GE.Booklate=@Bl ORDER BY GE.QueNo";
                     using (DbCommand command = _dbManager.CreateCommand(Query, connection))
                     {
                        AddParameter(command, "@InstID", cmbInstitute.SelectedValue);
                        AddParameter(command, "@ExId", cmbExam.SelectedValue);
                        AddParameter(command, "@SectionId", cmbSection.SelectedValue);
                        AddParameter(command, "@Bl", cmbBooklate.SelectedValue);

                        using (DbDataAdapter adapter = _dbManager.CreateDataAdapter(command))
                        {
                            DataTable dataTable = new DataTable();
                            // The connection is closed as soon as the table is filled; everything
                            // after this works on the in-memory rows.
                            adapter.Fill(dataTable);
                   
                            connection.Close();

                            // dataTable2 is the table shown in the grid. Its column names are used
                            // below to set visibility and read-only state, so renaming one here
                            // means changing those lookups too.
                            DataTable dataTable2 = new DataTable();
                            dataTable2.Columns.Add("Sr. No.");
                            dataTable2.Columns.Add("Question No.");
                            dataTable2.Columns.Add("Marks");
                            dataTable2.Columns.Add("Negative Marks");
                            dataTable2.Columns.Add("Answer");
                            dataTable2.Columns.Add("QuestionId");
                            dataTable2.Columns.Add("Question");
                            dataTable2.Columns.Add("Options");

                            for (int i = 0; i < dataTable.Rows.Count; i++)
                            {
                                // The locals keep the code's names: cat holds Sr_No, aoid QueNo,
                                // oope Marks, OptionTracker NegativeMarks and nummopt Answer.
                                string cat = dataTable.Rows[i]["Sr_No"].ToString();
                                string aoid = dataTable.Rows[i]["QueNo"].ToString();
                                string oope = dataTable.Rows[i]["Marks"].ToString();
                                string OptionTracker = dataTable.Rows[i]["NegativeMarks"].ToString();
                                string nummopt = dataTable.Rows[i]["Answer"].ToString();
                                string QuestionId = dataTable.Rows[i]["QuestionId"].ToString();
                                string QuestionConvert = string.Empty;
                                string OptionsConvert = string.Empty;
                                // The blob is decoded as UTF-16 (Encoding.Unicode) into an RTF
                                // string, then stripped to plain text. A DBNull from the left join
                                // leaves the cell empty, and the cast needs the column to hold
                                // bytes.
                                if (dataTable.Rows[i]["Question"] != DBNull.Value)
                                {
                                    byte[] bytes = (byte[])dataTable.Rows[i]["Question"];
                                    string text = System.Text.Encoding.Unicode.GetString(bytes);
                                    QuestionConvert = ConvertRtfToPlainText(text);                           
                                }
                                if (dataTable.Rows[i]["Options"] != DBNull.Value)
                                {
                                    byte[] bytes1 = (byte[])dataTable.Rows[i]["Options"];
                                    string text1 = System.Text.Encoding.Unicode.GetString(bytes1);
                                    OptionsConvert = ConvertRtfToPlainText(text1);
                                }
                                dataTable2.Rows.Add(cat, aoid, oope, OptionTracker, nummopt, QuestionId, QuestionConvert, OptionsConvert);
                            }

                            // Columns are generated from dataTable2 at binding time, so the column
                            // settings below must come after this line.
                            dgvGenExamQue.DataSource = dataTable2;

                            dgvGenExamQue.Columns["Sr. No."].ReadOnly = true;
                            dgvGenExamQue.Columns["Question No."].ReadOnly = true;
                            // Negative Marks is shown only when txtNegative reads exactly "Yes".
                            // It is read-only either way.
                            if(txtNegative.Text == "Yes")
                            {
                                dgvGenExamQue.Columns["Negative Marks"].Visible = true;
                                dgvGenExamQue.Columns["Negative Marks"].ReadOnly = true;
                            }
                            else
                            {
                                dgvGenExamQue.Columns["Negative Marks"].Visible = false;
                                dgvGenExamQue.Columns["Negative Marks"].ReadOnly = true;
                            }                    
                            dgvGenExamQue.Columns["Marks"].ReadOnly = true;
                            // Hidden columns still keep their values in the grid cells, so
                            // handlers reading a row can use QuestionId, Answer, Question and
                            // Options.
                            dgvGenExamQue.Columns["QuestionId"].Visible = false;
                            dgvGenExamQue.Columns["Answer"].Visible = false;
                            dgvGenExamQue.Columns["Question"].Visible = false;
                            dgvGenExamQue.Columns["Options"].Visible = false;

                            // The button column is named EditEQB in both cases. Only its header
                            // and caption change: "EDIT"/"Edit" for booklet "A", "VIEW"/"View" for
                            // the rest.
                            DataGridViewButtonColumn editButtonColumn = new DataGridViewButtonColumn();
                            editButtonColumn.Name = "EditEQB";
                            if (cmbBooklate.Text == "A")
                            {
                                editButtonColumn.HeaderText = "EDIT";
                                editButtonColumn.Text = "Edit";
                            }
                            else
                            {
                                editButtonColumn.HeaderText = "VIEW";
                                editButtonColumn.Text = "View";
                            }
                            // With this flag set, every cell in the column shows the column's Text
                            // instead of a cell value.
                            editButtonColumn.UseColumnTextForButtonValue = true;
                            dgvGenExamQue.Columns.Add(editButtonColumn);

                            dgvGenExamQue.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            dgvGenExamQue.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            // AllCells sizes each column to its widest content, header included.
                            dgvGenExamQue.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                        }
                     }
                    
                    
                }
                catch (Exception ex)
                {
                    // The exception is logged with this method's name and the value from
                    // GetCurrentLineNumber; nothing is shown to the user.
                    string callingMethodName = MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    LogError(ex.Message, callingMethodName, FormName, lineNumber);
                }

            }
        }

        #endregion

        /// <summary>
        /// A throwaway RichTextBox parses the RTF and its Text gives the plain characters, so
        /// fonts, colours and pictures are dropped. A string that isn't valid RTF makes the Rtf
        /// setter throw; in the booklet handler that lands in its catch block.
        /// </summary>
        public static string ConvertRtfToPlainText(string rtf)
        {
            // Create a temporary RichTextBox to convert RTF to plain text
            using (RichTextBox rtfConverter = new RichTextBox())
            {
                // Load the RTF string into the temporary RichTextBox
                rtfConverter.Rtf = rtf;

                // Return the plain text
                return rtfConverter.Text;
            }
        }


        #region Question Tools Click

        /// <summary>
        /// Toggles bold on the question box selection, deciding from the selection font's own Bold
        /// flag.
        /// </summary>
        private void BoldButton_Click(object sender, EventArgs e)
        {
            // SelectionFont is null when the selection spans more than one font, so the toggle
            // is skipped then.
            Font selFont = QuestiondRichTextBox.SelectionFont;
            if (selFont == null) return;
            bool isBold = selFont.Bold;

            // Toggle Bold
            if (isBold)
            {
                // The new font is built from the selection's font, so family, size and the
                // other style flags are kept.
                QuestiondRichTextBox.SelectionFont = new Font(selFont, selFont.Style & ~FontStyle.Bold);
            }
            else
            {
                QuestiondRichTextBox.SelectionFont = new Font(selFont, selFont.Style | FontStyle.Bold);
            }
        }

        /// <summary>
        /// The style is rebuilt from Regular: italic is flipped and bold added back, and the final
        /// line ORs in underline and strikeout from the current font. Example: a Bold|Underline
        /// selection gives Italic|Bold, then Bold|Italic|Underline.
        /// </summary>
        private void BtnItalic_Click(object sender, EventArgs e)
        {
            // Check the current style for italic
            if (QuestiondRichTextBox.SelectionFont == null) return;
            bool isItalic = QuestiondRichTextBox.SelectionFont.Italic;
            bool isBold = QuestiondRichTextBox.SelectionFont.Bold;

            // Toggle Italic while preserving Bold
            FontStyle newStyle = FontStyle.Regular; // Start with regular style

            if (isItalic)
            {
                // newStyle is still Regular here, so clearing Italic changes nothing; italic is
                // removed only by not being added.
                newStyle &= ~FontStyle.Italic; // Remove Italic
            }
            else
            {
                newStyle |= FontStyle.Italic; // Add Italic
            }

            // Preserve bold style if it's already applied
            if (isBold)
            {
                newStyle |= FontStyle.Bold; // Preserve Bold
            }

            // Family, size, underline and strikeout come from the selection's font.
            QuestiondRichTextBox.SelectionFont = new Font(QuestiondRichTextBox.SelectionFont, newStyle | (QuestiondRichTextBox.SelectionFont.Style & (FontStyle.Underline | FontStyle.Strikeout)));
        }

        /// <summary>
        /// Same pattern as italic: underline is flipped, bold and italic added back from the flags
        /// read above, and strikeout is taken from the current font on the last line.
        /// </summary>
        private void BtnUnderline_Click(object sender, EventArgs e)
        {
            // Check the current style for underline
            if (QuestiondRichTextBox.SelectionFont == null) return;
            bool isUnderline = QuestiondRichTextBox.SelectionFont.Underline;
            bool isBold = QuestiondRichTextBox.SelectionFont.Bold;
            bool isItalic = QuestiondRichTextBox.SelectionFont.Italic;

            // Toggle Underline while preserving Bold and Italic
            FontStyle newStyle = FontStyle.Regular; // Start with regular style

            if (isUnderline)
            {
                // As in the italic handler, newStyle is Regular at this point, so the removal
                // comes from leaving Underline out.
                newStyle &= ~FontStyle.Underline; // Remove Underline
            }
            else
            {
                newStyle |= FontStyle.Underline; // Add Underline
            }

            // Preserve bold and italic styles if they are already applied
            if (isBold)
            {
                newStyle |= FontStyle.Bold; // Preserve Bold
            }

            if (isItalic)
            {
                newStyle |= FontStyle.Italic; // Preserve Italic
            }

            // Family, size and strikeout come from the selection's font.
            QuestiondRichTextBox.SelectionFont = new Font(QuestiondRichTextBox.SelectionFont, newStyle | (QuestiondRichTextBox.SelectionFont.Style & FontStyle.Strikeout));
        }

        /// <summary>
        /// Strikeout is flipped and the other three flags come from the booleans read above, so no
        /// style is carried over from the font directly.
        /// </summary>
        private void StrikethroughButton_Click_1(object sender, EventArgs e)
        {
            // Check the current style for strikethrough
            if (QuestiondRichTextBox.SelectionFont == null) return;
            bool isStrikeout = QuestiondRichTextBox.SelectionFont.Strikeout;
            bool isBold = QuestiondRichTextBox.SelectionFont.Bold;
            bool isItalic = QuestiondRichTextBox.SelectionFont.Italic;
            bool isUnderline = QuestiondRichTextBox.SelectionFont.Underline;

            // Toggle Strikeout while preserving Bold, Italic, and Underline
            FontStyle newStyle = FontStyle.Regular; // Start with regular style

            if (isStrikeout)
            {
                newStyle &= ~FontStyle.Strikeout; // Remove Strikeout
            }
            else
            {
                newStyle |= FontStyle.Strikeout; // Add Strikeout
            }

            // Preserve bold, italic, and underline styles if they are already applied
            if (isBold)
            {
                newStyle |= FontStyle.Bold; // Preserve Bold
            }

            if (isItalic)
            {
                newStyle |= FontStyle.Italic; // Preserve Italic
            }

            if (isUnderline)
            {
                newStyle |= FontStyle.Underline; // Preserve Underline
            }

            // All four style flags are rebuilt here. Family and size come from the selection's
            // font.
            QuestiondRichTextBox.SelectionFont = new Font(QuestiondRichTextBox.SelectionFont, newStyle);
        }

        /// <summary>
        /// Needs a non-empty selection. SelectionAlignment acts on the whole paragraphs the
        /// selection touches. The four style flags are captured first and the selection font is
        /// rebuilt from them afterwards, with the same family and size.
        /// </summary>
        private void AlignLeftButton_Click(object sender, EventArgs e)
        {
            // Check if there's a selection
            if (QuestiondRichTextBox.SelectionLength > 0)
            {
                // Preserve existing styles
                bool isBold = QuestiondRichTextBox.SelectionFont.Bold;
                bool isItalic = QuestiondRichTextBox.SelectionFont.Italic;
                bool isUnderline = QuestiondRichTextBox.SelectionFont.Underline;
                bool isStrikeout = QuestiondRichTextBox.SelectionFont.Strikeout;

                // Set alignment
                QuestiondRichTextBox.SelectionAlignment = HorizontalAlignment.Left;

                // Reapply preserved styles after alignment change
                FontStyle currentStyle = FontStyle.Regular;
                if (isBold) currentStyle |= FontStyle.Bold;
                if (isItalic) currentStyle |= FontStyle.Italic;
                if (isUnderline) currentStyle |= FontStyle.Underline;
                if (isStrikeout) currentStyle |= FontStyle.Strikeout;

                // Apply the preserved styles to the selection
                Font newFont = new Font(QuestiondRichTextBox.SelectionFont.FontFamily, QuestiondRichTextBox.SelectionFont.Size, currentStyle);
                QuestiondRichTextBox.SelectionFont = newFont;
            }
            else
            {
                MessageBox.Show("Please select text before applying alignment.");
            }
        }
        
        /// <summary>
        /// Same steps as the left-align handler, with centre alignment.
        /// </summary>
        private void AlignCenterButton_Click(object sender, EventArgs e)
        {
            // Check if there's a selection
            if (QuestiondRichTextBox.SelectionLength > 0)
            {
                // Preserve existing styles
                bool isBold = QuestiondRichTextBox.SelectionFont.Bold;
                bool isItalic = QuestiondRichTextBox.SelectionFont.Italic;
                bool isUnderline = QuestiondRichTextBox.SelectionFont.Underline;
                bool isStrikeout = QuestiondRichTextBox.SelectionFont.Strikeout;

                // Set alignment to center
                QuestiondRichTextBox.SelectionAlignment = HorizontalAlignment.Center;

                // Reapply preserved styles after alignment change
                FontStyle currentStyle = FontStyle.Regular;
                if (isBold) currentStyle |= FontStyle.Bold;
                if (isItalic) currentStyle |= FontStyle.Italic;
                if (isUnderline) currentStyle |= FontStyle.Underline;
                if (isStrikeout) currentStyle |= FontStyle.Strikeout;

                // Apply the preserved styles to the selection
                QuestiondRichTextBox.SelectionFont = new Font(QuestiondRichTextBox.SelectionFont.FontFamily, QuestiondRichTextBox.SelectionFont.Size, currentStyle);
            }
            else
            {
                MessageBox.Show("Please select text before applying alignment.");
            }
        }

        /// <summary>
        /// Same steps as the left-align handler, with right alignment.
        /// </summary>
        private void AlignRightButton_Click(object sender, EventArgs e)
        {
            // Check if there's a selection
            if (QuestiondRichTextBox.SelectionLength > 0)
            {
                // Preserve existing styles
                bool isBold = QuestiondRichTextBox.SelectionFont.Bold;
                bool isItalic = QuestiondRichTextBox.SelectionFont.Italic;
                bool isUnderline = QuestiondRichTextBox.SelectionFont.Underline;
                bool isStrikeout = QuestiondRichTextBox.SelectionFont.Strikeout;

                // Set alignment to right
                QuestiondRichTextBox.SelectionAlignment = HorizontalAlignment.Right;

                // Reapply preserved styles after alignment change
                FontStyle currentStyle = FontStyle.Regular;
                if (isBold) currentStyle |= FontStyle.Bold;
                if (isItalic) currentStyle |= FontStyle.Italic;
                if (isUnderline) currentStyle |= FontStyle.Underline;
                if (isStrikeout) currentStyle |= FontStyle.Strikeout;

                // Apply the preserved styles to the selection
                QuestiondRichTextBox.SelectionFont = new Font(QuestiondRichTextBox.SelectionFont.FontFamily, QuestiondRichTextBox.SelectionFont.Size, currentStyle);
            }
            else
            {
                MessageBox.Show("Please select text before applying alignment.");
            }
        }

        /// <summary>
        /// Sets left alignment on the selection and restores its style flags as the other alignment
        /// handlers do. It then walks each line of the selected text, selecting it and setting left
        /// alignment again, and finally restores the original selection.
        /// </summary>
        private void JustifyButton_Click(object sender, EventArgs e)
        {
            // Check if there's a selection
            if (QuestiondRichTextBox.SelectionLength > 0)
            {
                // Preserve existing styles
                bool isBold = QuestiondRichTextBox.SelectionFont.Bold;
                bool isItalic = QuestiondRichTextBox.SelectionFont.Italic;
                bool isUnderline = QuestiondRichTextBox.SelectionFont.Underline;
                bool isStrikeout = QuestiondRichTextBox.SelectionFont.Strikeout;

                // Set alignment to left (for the selected text)
                QuestiondRichTextBox.SelectionAlignment = HorizontalAlignment.Left;

                // Reapply preserved styles after alignment change
                FontStyle currentStyle = FontStyle.Regular;
                if (isBold) currentStyle |= FontStyle.Bold;
                if (isItalic) currentStyle |= FontStyle.Italic;
                if (isUnderline) currentStyle |= FontStyle.Underline;
                if (isStrikeout) currentStyle |= FontStyle.Strikeout;

                // Apply the preserved styles to the selection
                QuestiondRichTextBox.SelectionFont = new Font(QuestiondRichTextBox.SelectionFont.FontFamily, QuestiondRichTextBox.SelectionFont.Size, currentStyle);

                // Split the selected text into lines
                string[] lines = QuestiondRichTextBox.SelectedText.Split(new[] { Environment.NewLine }, StringSplitOptions.None);

                // Left alignment is applied to each selected line in place, keeping the text
                // and its formatting.
                int selStart = QuestiondRichTextBox.SelectionStart;
                // The selection is saved because the loop below moves it line by line.
                int selLength = QuestiondRichTextBox.SelectionLength;
                int lineStart = selStart;
                foreach (string line in lines)
                {
                    QuestiondRichTextBox.Select(lineStart, line.Length);
                    QuestiondRichTextBox.SelectionAlignment = HorizontalAlignment.Left;
                    // Each step skips the line plus its separator. With selStart 10, lines "ab"
                    // and "cde" and a two-character NewLine, the loop selects (10, 2), then (14,
                    // 3).
                    lineStart += line.Length + Environment.NewLine.Length;
                }
                // Putting the selection back leaves the user's highlight as it was before the
                // loop.
                QuestiondRichTextBox.Select(selStart, selLength);
            }
            else
            {
                MessageBox.Show("Please select text before applying alignment.");
            }
        }




        /// <summary>
        /// Cut runs only with a non-empty selection, otherwise the user is told to select text.
        /// </summary>
        private void BtnCut_Click(object sender, EventArgs e)
        {
            if (QuestiondRichTextBox.SelectionLength > 0)
            {
                QuestiondRichTextBox.Cut();
            }
            else
            {
                MessageBox.Show("Please select text before Cut Text.");
            }

        }

        private void BtnCopy_Click(object sender, EventArgs e)
        {
            // Only the plain text of the selection goes to the clipboard, so its formatting isn't
            // copied.
            if (!String.IsNullOrEmpty(QuestiondRichTextBox.SelectedText))
            {
                Clipboard.SetText(QuestiondRichTextBox.SelectedText);
            }
            else
            {
                MessageBox.Show("No text is selected.");
            }

        }

        private void BtnPaste_Click(object sender, EventArgs e)
        {
            // Pastes whatever the clipboard holds at the caret, with no check on selection or
            // content.
            QuestiondRichTextBox.Paste();
        }

        private void btnInsertImagee_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // The filter limits the dialog to jpg, jpeg, gif, png and bmp files. displayImage
            // receives the full path only when the user confirms.
            openFileDialog.Filter = "Image Files(*.jpg; *.jpeg; *.gif; *.png; *.bmp)|*.jpg; *.jpeg; *.gif; *.png; *.bmp";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                displayImage(openFileDialog.FileName);
            }
        }

        private void BtnUndo_Click(object sender, EventArgs e)
        {
            // Undo acts on the question box's own undo history.
            QuestiondRichTextBox.Undo();
        }

        private void BtnRedo_Click(object sender, EventArgs e)
        {
            // The box is looked up by the name "QuestiondRichTextBox" among the panel's direct
            // children. If it isn't a child of panelQuestionEdit, the click does nothing and shows
            // no message.
            if (panelQuestionEdit.Controls.Contains(QuestiondRichTextBox))
            {
                RichTextBox richTextBox = (RichTextBox)panelQuestionEdit.Controls["QuestiondRichTextBox"];

                if (richTextBox != null)
                {
                    // Check if Redo is available
                    if (richTextBox.CanRedo)
                    {
                        richTextBox.Redo(); // Redo the last undone action
                    }
                    else
                    {
                        MessageBox.Show("Nothing to redo.");
                    }
                }
            }
        }

        /// <summary>
        /// Sets the family in two steps: first the chosen family at the current size with Regular
        /// style, then the captured style flags on top. The selected item is cast to string, so the
        /// combo must hold font family names as strings.
        /// </summary>
        private void FontFamilyCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (QuestiondRichTextBox.SelectionLength > 0)
            {
                // Preserve existing styles
                bool isBold = QuestiondRichTextBox.SelectionFont.Bold;
                bool isItalic = QuestiondRichTextBox.SelectionFont.Italic;
                bool isUnderline = QuestiondRichTextBox.SelectionFont.Underline;
                bool isStrikeout = QuestiondRichTextBox.SelectionFont.Strikeout;

                // Get the selected font family
                QuestiondRichTextBox.SelectionFont = new Font((string)FontFamilyCombo.SelectedItem, QuestiondRichTextBox.SelectionFont.Size, FontStyle.Regular);

                // Reapply the preserved styles after font family change
                FontStyle currentStyle = FontStyle.Regular;
                if (isBold) currentStyle |= FontStyle.Bold;
                if (isItalic) currentStyle |= FontStyle.Italic;
                if (isUnderline) currentStyle |= FontStyle.Underline;
                if (isStrikeout) currentStyle |= FontStyle.Strikeout;

                QuestiondRichTextBox.SelectionFont = new Font(QuestiondRichTextBox.SelectionFont, currentStyle);
            }
        }

        private void FontSizeCombo_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Size changes apply only while userInteracted is true, so the combo can be set by
            // code without resizing text.
            if (userInteracted)
            {
                if (QuestiondRichTextBox.SelectionLength > 0)
                {
                    // The item's text is parsed as a float, e.g. "12" gives 12f. Text that doesn't
                    // parse shows "Invalid font size." and leaves the selection unchanged.
                    if (float.TryParse(FontSizeCombo.SelectedItem.ToString(), out float size))
                    {
                        // Preserve current styles
                        FontStyle currentStyle = QuestiondRichTextBox.SelectionFont.Style;

                        // Apply the new font size while preserving current styles
                        QuestiondRichTextBox.SelectionFont = new Font(QuestiondRichTextBox.SelectionFont.FontFamily, size, currentStyle);
                        if (currentStyle.HasFlag(FontStyle.Bold))
                            QuestiondRichTextBox.SelectionFont = new Font(QuestiondRichTextBox.SelectionFont, QuestiondRichTextBox.SelectionFont.Style | FontStyle.Bold);
                        if (currentStyle.HasFlag(FontStyle.Italic))
                            QuestiondRichTextBox.SelectionFont = new Font(QuestiondRichTextBox.SelectionFont, QuestiondRichTextBox.SelectionFont.Style | FontStyle.Italic);
                        if (currentStyle.HasFlag(FontStyle.Underline))
                            QuestiondRichTextBox.SelectionFont = new Font(QuestiondRichTextBox.SelectionFont, QuestiondRichTextBox.SelectionFont.Style | FontStyle.Underline);
                        if (currentStyle.HasFlag(FontStyle.Strikeout))
                            QuestiondRichTextBox.SelectionFont = new Font(QuestiondRichTextBox.SelectionFont, QuestiondRichTextBox.SelectionFont.Style | FontStyle.Strikeout);
                    }
                    else
                    {
                        MessageBox.Show("Invalid font size.");
                    }
                }
            }
        }

        private void TableButton_Click(object sender, EventArgs e)
        {
            // Only shows the row and column input panel; the table is built when BtnOk is clicked.
            InsertTablePanel.Visible = true;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Empty, non-numeric or non-positive counts are refused before the table is built.
            if (!int.TryParse(rowsTextBox.Text, out int rows) || !int.TryParse(columnsTextBox.Text, out int cols) || rows <= 0 || cols <= 0)
            {
                MessageBox.Show("Please enter valid row and column counts.");
                return;
            }

            // On invalid input the method returns earlier, leaving the panel open with the entered
            // text so it can be corrected.
            AddTableToRichTextBox(rows, cols);

            InsertTablePanel.Visible = false;
            // After a table is added the panel is hidden and both inputs are emptied, ready for
            // the next table.
            rowsTextBox.Text = "";
            columnsTextBox.Text = "";
        }

        private void BtnCancelBottom_Click(object sender, EventArgs e)
        {
            // Both cancel buttons reset the panel the same way as a successful insert, without
            // adding anything.
            InsertTablePanel.Visible = false;
            rowsTextBox.Text = "";
            columnsTextBox.Text = "";
        }

        private void BtnCancelTop_Click(object sender, EventArgs e)
        {
            InsertTablePanel.Visible = false;
            rowsTextBox.Text = "";
            columnsTextBox.Text = "";
        }

        private void BtnCancelTop_MouseHover(object sender, EventArgs e)
        {
            // Red and white while the pointer is over the top cancel button; MouseLeave puts back
            // the window colour and black text.
            BtnCancelTop.BackColor = System.Drawing.Color.Red;
            BtnCancelTop.ForeColor = System.Drawing.Color.White;
        }

        private void BtnCancelTop_MouseLeave(object sender, EventArgs e)
        {
            BtnCancelTop.BackColor = System.Drawing.SystemColors.Window;
            BtnCancelTop.ForeColor = System.Drawing.Color.Black;
        }


        /// <summary>
        /// The table is not part of the RTF content. It is a TableLayoutPanel of borderless,
        /// centred multiline TextBoxes added as a child control of the question box and docked to
        /// fill it, so the box's Rtf and Text never contain the typed cells.
        /// </summary>
        private void AddTableToRichTextBox(int rows, int cols)
        {
            TableLayoutPanel tableLayoutPanel = new TableLayoutPanel();
            tableLayoutPanel.RowCount = rows;
            tableLayoutPanel.ColumnCount = cols;
            tableLayoutPanel.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;

            tableLayoutPanel.ColumnStyles.Clear();
            tableLayoutPanel.RowStyles.Clear();

            // Rows and columns get equal percentages, e.g. rows 2 and cols 4 give two 50% rows and
            // four 25% columns. BtnOk refuses zero or less, so these divisions never divide by
            // zero.
            for (int i = 0; i < rows; i++)
            {
                tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F / rows));
            }

            for (int i = 0; i < cols; i++)
            {
                tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F / cols));
            }

            // With a client width of 400 and 4 columns, cellWidth is 100. Each box is docked to
            // fill its cell, so the panel's percentage styles decide the final size and these
            // values only set the start.
            int cellWidth = QuestiondRichTextBox.ClientSize.Width / cols;
            int cellHeight = QuestiondRichTextBox.ClientSize.Height / rows;

            for (int row = 0; row < rows; row++)
            {
                for (int col = 0; col < cols; col++)
                {
                    TextBox textBox = new TextBox();
                    textBox.Multiline = true;
                    textBox.Dock = DockStyle.Fill;
                    textBox.BorderStyle = BorderStyle.None;
                    textBox.TextAlign = HorizontalAlignment.Center;


                    // Clicking a cell gives it keyboard focus through TextBox_Click.
                    textBox.Click += new EventHandler(TextBox_Click);

                    tableLayoutPanel.Controls.Add(textBox, col, row);
                    tableLayoutPanel.SetColumnSpan(textBox, 1);
                    tableLayoutPanel.SetRowSpan(textBox, 1);

                    textBox.Width = cellWidth;
                    textBox.Height = cellHeight;
                }

            }

            tableLayoutPanel.Size = QuestiondRichTextBox.ClientSize;
            tableLayoutPanel.Dock = DockStyle.Fill;
            // Each insert adds another panel to the box's Controls; panels from earlier inserts
            // stay in place underneath.
            QuestiondRichTextBox.Controls.Add(tableLayoutPanel);

        }

        private void TextBox_Click(object sender, EventArgs e)
        {
            // The cast with "as" leaves null for a sender that isn't a TextBox, and then nothing
            // happens.
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                textBox.Focus();
            }
        }

        private void ChangeSelectedTextColor(System.Drawing.Color color)
        {
            // Text colour changes only with a non-empty selection, otherwise the user is asked to
            // select text.
            if (QuestiondRichTextBox.SelectionLength > 0)
            {
                QuestiondRichTextBox.SelectionColor = color;
            }
            else
            {
                MessageBox.Show("Please select text before applying Font Color.");
            }
        }

        private void ForeColourButton_Click(object sender, EventArgs e)
        {
            // The colour is applied only when the dialog returns OK; cancelling leaves the
            // selection as it was.
            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                ChangeSelectedTextColor(colorDialog.Color);
            }
        }

        private void ChangeSelectedTextBackColor(System.Drawing.Color color)
        {
            // Unlike the text colour, an empty selection here is ignored without any message.
            if (QuestiondRichTextBox.SelectionLength > 0)
            {
                QuestiondRichTextBox.SelectionBackColor = color;
            }
        }
        private void BackColorButton_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                ChangeSelectedTextBackColor(colorDialog.Color);
            }
        }
        #endregion


        #region Option Tools Click

        /// <summary>
        /// Mirrors the question box family handler for OptionsRichTextBox1: sets the chosen family
        /// with Regular style, then puts the captured four style flags back.
        /// </summary>
        private void FontFamilyCombo1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (OptionsRichTextBox1.SelectionLength > 0)
            {
                // Preserve existing styles
                bool isBold = OptionsRichTextBox1.SelectionFont.Bold;
                bool isItalic = OptionsRichTextBox1.SelectionFont.Italic;
                bool isUnderline = OptionsRichTextBox1.SelectionFont.Underline;
                bool isStrikeout = OptionsRichTextBox1.SelectionFont.Strikeout;

                // Get the selected font family
                OptionsRichTextBox1.SelectionFont = new Font((string)FontFamilyCombo1.SelectedItem, OptionsRichTextBox1.SelectionFont.Size, FontStyle.Regular);

                // Reapply the preserved styles after font family change
                FontStyle currentStyle = FontStyle.Regular;
                if (isBold) currentStyle |= FontStyle.Bold;
                if (isItalic) currentStyle |= FontStyle.Italic;
                if (isUnderline) currentStyle |= FontStyle.Underline;
                if (isStrikeout) currentStyle |= FontStyle.Strikeout;

                OptionsRichTextBox1.SelectionFont = new Font(OptionsRichTextBox1.SelectionFont, currentStyle);
            }
        }

        private void FontSizeCombo1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the same userInteracted flag as the question box size combo, so both editors
            // are gated together.
            if (userInteracted)
            {
                if (OptionsRichTextBox1.SelectionLength > 0)
                {
                    if (float.TryParse(FontSizeCombo1.SelectedItem.ToString(), out float size))
                    {
                        // Preserve current styles
                        FontStyle currentStyle = OptionsRichTextBox1.SelectionFont.Style;

                        // Apply the new font size while preserving current styles
                        OptionsRichTextBox1.SelectionFont = new Font(OptionsRichTextBox1.SelectionFont.FontFamily, size, currentStyle);
                        if (currentStyle.HasFlag(FontStyle.Bold))
                            OptionsRichTextBox1.SelectionFont = new Font(OptionsRichTextBox1.SelectionFont, OptionsRichTextBox1.SelectionFont.Style | FontStyle.Bold);
                        if (currentStyle.HasFlag(FontStyle.Italic))
                            OptionsRichTextBox1.SelectionFont = new Font(OptionsRichTextBox1.SelectionFont, OptionsRichTextBox1.SelectionFont.Style | FontStyle.Italic);
                        if (currentStyle.HasFlag(FontStyle.Underline))
                            OptionsRichTextBox1.SelectionFont = new Font(OptionsRichTextBox1.SelectionFont, OptionsRichTextBox1.SelectionFont.Style | FontStyle.Underline);
                        if (currentStyle.HasFlag(FontStyle.Strikeout))
                            OptionsRichTextBox1.SelectionFont = new Font(OptionsRichTextBox1.SelectionFont, OptionsRichTextBox1.SelectionFont.Style | FontStyle.Strikeout);
                    }
                    else
                    {
                        MessageBox.Show("Invalid font size.");
                    }
                }
            }
        }

        /// <summary>
        /// Keeps FontSizeCombo1 in step with the option selection. SelectionFont is null for mixed
        /// fonts, so this runs only when the selection has a single font.
        /// </summary>
        private void OptionsRichTextBox1_SelectionChanged(object sender, EventArgs e)
        {
            if (OptionsRichTextBox1.SelectionLength > 0 && OptionsRichTextBox1.SelectionFont != null)
            {
                float selectedFontSize = OptionsRichTextBox1.SelectionFont.SizeInPoints;

                // Convert the selected font size to match the format in the ComboBox
                string sizeToMatch = selectedFontSize.ToString();

                // Find the index of the matching font size in the ComboBox
                int index = FontSizeCombo1.FindStringExact(sizeToMatch);
                if (index != -1)
                {
                    // The handler is detached while the index is set and attached again right
                    // after, so syncing the combo never resizes the selection.
                    FontSizeCombo1.SelectedIndexChanged -= FontSizeCombo1_SelectedIndexChanged;
                    FontSizeCombo1.SelectedIndex = index;
                    FontSizeCombo1.SelectedIndexChanged += FontSizeCombo1_SelectedIndexChanged;
                }
            }
        }


        /// <summary>
        /// Toggles bold on the option box selection. It does nothing when SelectionFont is null,
        /// which happens when the selection spans more than one font.
        /// </summary>
        private void BoldButton1_Click(object sender, EventArgs e)
        {
            if (OptionsRichTextBox1.SelectionFont == null) return;
            bool isBold = OptionsRichTextBox1.SelectionFont.Bold;

            // Toggle Bold
            if (isBold)
            {
                // As with the question box, the new font takes family, size and the other style
                // flags from the selection's font.
                OptionsRichTextBox1.SelectionFont = new Font(OptionsRichTextBox1.SelectionFont, OptionsRichTextBox1.SelectionFont.Style & ~FontStyle.Bold);
            }
            else
            {
                OptionsRichTextBox1.SelectionFont = new Font(OptionsRichTextBox1.SelectionFont, OptionsRichTextBox1.SelectionFont.Style | FontStyle.Bold);
            }
        }

        #endregion

    }
}
