/*
 * Reads an answer key from a scanned OMR sheet and writes it into the Answer Key cells of
 * dataGridViewAnswerKey. ScanImagesAndSaveAnswerKey handles templates that give each question its
 * own bounding box. ScanImagesAndSaveAnswerKeyBlockWise handles boxes that each cover a block of
 * questions and uses FindFilledBubblesBlockWise to split a box into one answer per row. Both
 * methods take the exam and template ids from ExamValue/TempValue or the combo boxes, load box
 * coordinates from Template_Child joined to Exam_Master, and store grayscale crops in
 * mappedImages1 or mappedImagesBlockWise. They then walk the grid rows and detect marks, and
 * GetMultiAttemptValue decides per row whether a multi-mark answer is kept or blanked and logged
 * in questionAnswerLog. Unmarked question numbers are appended to blankQuestions, and the first
 * crop is previewed through DisplayCroppedImage1 or DisplayCroppedImageBlockWise.
 */
using AForge.Imaging;
using AForge.Imaging.Filters;
using CymeVan.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WIA;
using ZXing;

namespace CymeVan
{
    public partial class OMR : Form, IMessageFilter
    {
        /// <summary>
        /// Expects dataGridViewAnswerKey to already hold one row per question with "Question
        /// Number" and "Answer Key" cells, since answers are only written into existing rows. Crops
        /// are appended to mappedImages1, which this method never clears, so the FirstOrDefault
        /// lookup in the grid loop returns the earliest stored entry for a question number.
        /// </summary>
        private void ScanImagesAndSaveAnswerKey(Bitmap ScanAndLoadImages)
        {
            pictureBox1.Image = ScanAndLoadImages;
            // The weights are the BT.709 luma coefficients. Every crop and darkness reading below
            // works on this grayscale copy, while pictureBox1 shows the original scan.
            Grayscale grayScaleFilter = new Grayscale(0.2125, 0.7154, 0.0721);
            Bitmap grayImage = grayScaleFilter.Apply(ScanAndLoadImages);
            DbConnecton();
            // An ExamValue that is set but not numeric leaves examId at 0 rather than falling back
            // to cmbExam. Only a null or empty ExamValue makes the combo box selection count.
            int examId = 0;
            if (ExamValue != null && ExamValue != "")
            {
                if (int.TryParse(ExamValue, out int createExamID))
                {
                    examId = createExamID;
                }
            }
            else
            {
                if (int.TryParse(cmbExam.SelectedValue.ToString(), out int selectexamID))
                {
                    examId = selectexamID;
                }
            }
            // As with the exam id, a TempValue that is set but not numeric leaves tempId at 0.
            int tempId = 0;
            // A null, empty or "0" TempValue falls back to cmbTemplate.
            if (!(TempValue == null || TempValue == "") && TempValue != "0")
            {
                if (int.TryParse(TempValue, out int cretetempID))
                {
                    tempId = cretetempID;
                }
            }
            else
            {
                if (int.TryParse(cmbTemplate.SelectedValue.ToString(), out int selecttempID))
                {
                    tempId = selecttempID;
                }
            }
            // GetTempASBoolean picks the join. Null or 0 selects template rows stored against the
            // exam itself, and any other value selects rows of the template linked to the exam
            // through Exam_Master.TempId.
            Nullable<int> getOMRTemplateSettingType = GetTempASBoolean(examId);
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            string query;
            // The condition reduces to "null or 0". This branch filters on TC.ExamId and the other
            // filters on EM.Eid; both restrict to the chosen template and sort by question number.
            if ((getOMRTemplateSettingType != null && getOMRTemplateSettingType == 0) || getOMRTemplateSettingType == null)
            {
                query = @"SELECT TC.X, TC.Y,
                                    EM.OptionPerQue,
                                    TC.Width, TC.Height,
                                    TC.Ques_NO, 
                                    EM.Mark_Type
		                    FROM Template_Child TC
		                    LEFT JOIN Exam_Master EM ON EM.Eid = TC.ExamId
		                    WHERE TC.ExamId = @examId
		                    AND TC.Temp_Id = @tempId
		                    AND TC.Ques_No IS NOT NULL AND TC.Ques_No != ''
		                    ORDER BY TC.Ques_No";
            }
            else
            {
                query = @"SELECT TC.X, TC.Y,
                                    EM.OptionPerQue,
                                    TC.Width, TC.Height,
                                    TC.Ques_NO, 
                                    EM.Mark_Type
		                    FROM Template_Child TC
		                    LEFT JOIN Exam_Master EM ON EM.TempId = TC.Temp_Id
		                    WHERE EM.Eid = @examId
		                    AND TC.Temp_Id = @tempId
		                    AND TC.Ques_No IS NOT NULL AND TC.Ques_No != ''
		                    ORDER BY TC.Ques_No";
            }
            // questionData keeps each question's option count and mark type so the grid loop can
            // re-read a stored crop without another query. Rows with an empty mark type are stored
            // as well.
            DataTable questionData = new DataTable();
            questionData.Columns.Add("Question Number", typeof(int)); // Add a column for question number
            questionData.Columns.Add("OptionPerQue", typeof(int));
            questionData.Columns.Add("OptionMarkType", typeof(string));
            using (DbCommand command = _dbManager.CreateCommand(query, connection))
            {
                AddParameter(command, "@examId", examId);
                AddParameter(command, "@tempId", tempId);
                using (DbDataReader reader = command.ExecuteReader())
                {
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // Null columns become 0 or an empty string. A row without a width or
                            // height therefore yields a zero-size box that is neither checked
                            // against the scan nor cropped.
                            int x = reader.IsDBNull(0) ? 0 : Convert.ToInt32(reader[0]);
                            int y = reader.IsDBNull(1) ? 0 : Convert.ToInt32(reader[1]);
                            int optionPerQue = reader.IsDBNull(2) ? 0 : Convert.ToInt32(reader[2]);
                            int width = reader.IsDBNull(3) ? 0 : Convert.ToInt32(reader[3]);
                            int height = reader.IsDBNull(4) ? 0 : Convert.ToInt32(reader[4]);
                            int questionnumber = reader.IsDBNull(5) ? 0 : Convert.ToInt32(reader[5]);
                            string Omark = reader.IsDBNull(6) ? "" : reader.GetString(6);
                            // Contains fails when any edge lies outside the scan; for example, x =
                            // 1500 with width = 200 on a 1600-pixel-wide image ends at 1700. The
                            // method then stops before any grid cell is written, closing the
                            // reader and the connection first.
                            if (width > 0 && height > 0 && !new Rectangle(0, 0, grayImage.Width, grayImage.Height).Contains(new Rectangle(x, y, width, height)))
                            {
                                MessageBox.Show("The bounding box for the selected template is out of the image size. Please check the template settings.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                reader.Close();
                                connection.Close();
                                return;
                            }
                            // Rows whose question number converts to 0 still get a crop when their
                            // box has a size, but no questionData row.
                            if (questionnumber != 0)
                            {
                                questionData.Rows.Add(questionnumber, optionPerQue, Omark);
                                if (width > 0 && height > 0)
                                {
                                    if (!string.IsNullOrEmpty(Omark))
                                    {
                                        if (Omark == "Circle")
                                        {
                                            // The crop is kept together with its question number
                                            // so the grid loop and the preview can find it. Clone
                                            // keeps the grayscale pixel format.
                                            Rectangle rect = new Rectangle(x, y, width, height);
                                            string result = FindFilledBubbles(grayImage, rect, optionPerQue, examId);
                                            Bitmap croppedImageSelect = grayImage.Clone(rect, grayImage.PixelFormat);
                                            mappedImages1.Add((croppedImageSelect, questionnumber));
                                        }
                                        else if (Omark == "Rounded Rectangle")
                                        {
                                            Rectangle rect = new Rectangle(x, y, width, height);
                                            string result = FindFilledRoundedRectangles(grayImage, rect, optionPerQue, examId);
                                            Bitmap croppedImageSelect = grayImage.Clone(rect, grayImage.PixelFormat);
                                            mappedImages1.Add((croppedImageSelect, questionnumber));
                                        }
                                        else
                                        {
                                            // This warning appears once for each template row with
                                            // an unrecognised mark type, and no crop is stored for
                                            // such a row.
                                            MessageBox.Show("Please select a valid option mark type for the questions in this exam.", "Invalid Option Mark Type", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (width > 0 && height > 0)
                                {
                                    Rectangle rect = new Rectangle(x, y, width, height);
                                    Bitmap croppedImageSelect = grayImage.Clone(rect, grayImage.PixelFormat);
                                    mappedImages1.Add((croppedImageSelect, questionnumber));
                                }
                            }
                        }

                    }

                }
            }
            // A grid row with no stored crop keeps its current Answer Key value. FirstOrDefault on
            // the tuple list returns a default tuple whose Image is null, and that null marks a
            // missing match.
            foreach (DataGridViewRow row in dataGridViewAnswerKey.Rows)
            {
                int questionNumber = Convert.ToInt32(row.Cells["Question Number"].Value);
                var mappedData = mappedImages1.FirstOrDefault(x => x.QuestionNumber == questionNumber);
                if (mappedData.Image != null)
                {
                    // The first matching questionData row supplies the option count and mark type
                    // used to read this crop again.
                    DataRow[] matchingRows = questionData.Select($"[Question Number] = {questionNumber}");
                    int getOptionPerQue = Convert.ToInt32(matchingRows[0]["OptionPerQue"]);
                    string getOptionMarkType = matchingRows[0]["OptionMarkType"].ToString();
                    string result = "";
                    if (getOptionMarkType == "Circle")
                    {
                        // The rectangle spans the whole crop because the crop's origin is already
                        // the box corner in the scan. An unrecognised mark type leaves result
                        // empty.
                        result = FindFilledBubbles(mappedData.Image, new Rectangle(0, 0, mappedData.Image.Width, mappedData.Image.Height), getOptionPerQue, examId);
                    }
                    else if (getOptionMarkType == "Rounded Rectangle")
                    {
                        result = FindFilledRoundedRectangles(mappedData.Image, new Rectangle(0, 0, mappedData.Image.Width, mappedData.Image.Height), getOptionPerQue, examId);
                    }

                    // MultiAttempt is read from the database again for every matched row. When it
                    // is 1, the detected string is stored unchanged, however many characters it
                    // has.
                    MultiAttempt = GetMultiAttemptValue();
                    if (MultiAttempt == 1)
                    {
                        row.Cells["Answer Key"].Value = result;
                        if (string.IsNullOrWhiteSpace(result))
                        {
                            blankQuestions += string.Format("{0},", row.Cells["Question Number"].Value);
                        }
                    }
                    else
                    {
                        // Without multi-attempt, a result longer than one character is logged as
                        // "Question {n}: {result}" and the cell is cleared. A result of one
                        // character or an empty result is stored as is.
                        if (result.Length > 1)
                        {
                            questionAnswerLog += string.Format("Question {0}: {1}\n", row.Cells["Question Number"].Value, result);
                        }
                        row.Cells["Answer Key"].Value = result.Length <= 1 ? result : "";
                        // blankQuestions grows as "n," entries; for example, it becomes "3,9,"
                        // after questions 3 and 9 read empty or whitespace.
                        if (string.IsNullOrWhiteSpace(result))
                        {
                            blankQuestions += string.Format("{0},", row.Cells["Question Number"].Value);
                        }
                    }

                    chksavans.Checked = true;

                }
            }
            // The preview starts at the first stored crop, and currentIndex is reset to match it.
            if (mappedImages1.Count > 0)
            {
                currentIndex = 0;
                DisplayCroppedImage1(mappedImages1[currentIndex]);

            }
            else
                MessageBox.Show("No bounding box is set inside the particular questions for the selected template.", "No Data", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns 1 or 0 for a bool column and the parsed number for a numeric value. For DBNull,
        /// ToString() gives an empty string, so TryParse fails and sets multiAttempt to 0. A null
        /// result also leaves 0, and exceptions are logged instead of thrown.
        /// </summary>
        private int GetMultiAttemptValue()
        {
            int multiAttempt = 0;
            try
            {
                DbConnecton();
                string query = "SELECT MultiAttempt FROM Exam_Master WHERE Eid = @examId";
                using (DbCommand command = _dbManager.CreateCommand(query, connection))
                {
                    // Unlike ScanImagesAndSaveAnswerKey, an ExamValue of "0" also falls back to
                    // cmbExam here. ExamValue is bound as a string, and SelectedValue is bound as
                    // whatever object the combo box holds.
                    if (string.IsNullOrEmpty(ExamValue) || ExamValue == "0")
                    {
                        AddParameter(command, "@examId", cmbExam.SelectedValue);
                    }
                    else
                    {
                        AddParameter(command, "@examId", ExamValue);
                    }
                    if (connection.State != ConnectionState.Open)
                    {
                        connection.Open();
                    }
                    object value = command.ExecuteScalar();
                    if (value != null)
                    {
                        if (value is bool isMultiAttempt)
                        {
                            multiAttempt = isMultiAttempt ? 1 : 0;
                        }
                        else if (int.TryParse(value.ToString(), out multiAttempt))
                        {
                            return multiAttempt;
                        }
                    }
                }
                connection.Close();
            }
            catch (Exception ex)
            {
                string getCurrentMethod = MethodInfo.GetCurrentMethod().Name;
                int getLineNumber = GetCurrentLineNumber();
                LogError($"An error occurred" + ex, getCurrentMethod, FormName, getLineNumber);
            }
            return multiAttempt;
        }

        /// <summary>
        /// Replaces the contents of OMRSheetPortionImage with a single zoomed PictureBox showing
        /// the crop, and labels it with the crop's question number. The bitmap reference itself is
        /// assigned to the PictureBox.
        /// </summary>
        private void DisplayCroppedImage1((Bitmap Image, int QuestionNumber) croppedImageWithNumber)
        {
            OMRSheetPortionImage.Controls.Clear();
            PictureBox pictureBox = new PictureBox();
            pictureBox.Dock = DockStyle.Fill;
            pictureBox.Image = croppedImageWithNumber.Image;
            pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            OMRSheetPortionImage.Controls.Add(pictureBox);
            SheetPortionTB.Text = $"Question No. : {croppedImageWithNumber.QuestionNumber}";
        }

        /// <summary>
        /// Block-wise variant: one template box covers blockSize consecutive questions, laid out as
        /// blockSize rows of OptionPerQue options. Each block box is read once, and its per-row
        /// answers are handed to successive grid rows in order. Crops are appended to
        /// mappedImagesBlockWise, which this method does not clear.
        /// </summary>
        private void ScanImagesAndSaveAnswerKeyBlockWise(Bitmap ScanAndLoadImages)
        {
            try
            {
                pictureBox1.Image = ScanAndLoadImages;
                Grayscale grayScaleFilter = new Grayscale(0.2125, 0.7154, 0.0721);
                Bitmap grayImage = grayScaleFilter.Apply(ScanAndLoadImages);
                DbConnecton();
                int examId = 0;
                // A set but non-numeric ExamValue leaves examId at 0 here too. A null combo box
                // selection is skipped instead of being converted.
                if (ExamValue != null && ExamValue != "")
                {
                    if (ExamValue != null && int.TryParse(ExamValue, out int createExamID))
                    {
                        examId = createExamID;
                    }
                }
                else
                {
                    if (cmbExam.SelectedValue != null &&
                        int.TryParse(cmbExam.SelectedValue.ToString(), out int selectexamID))
                    {
                        examId = selectexamID;
                    }
                }
                int tempId = 0;
                // Unlike the per-question method, a TempValue of "0" is parsed as template 0
                // rather than falling back to cmbTemplate.
                if (TempValue != null && TempValue != "")
                {
                    if (TempValue != null && int.TryParse(TempValue, out int cretetempID))
                    {
                        tempId = cretetempID;
                    }
                }
                else
                {
                    if (cmbTemplate.SelectedValue != null &&
                        int.TryParse(cmbTemplate.SelectedValue.ToString(), out int selecttempID))
                    {
                        tempId = selecttempID;
                    }
                }
                Nullable<int> getOMRTemplateSettingType = GetTempASBoolean(examId);
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                string query;
                // Same join choice as ScanImagesAndSaveAnswerKey, with TC.BlockId and EM.Block
                // added and rows sorted by question number, then by block id.
                if ((getOMRTemplateSettingType != null && getOMRTemplateSettingType == 0) || getOMRTemplateSettingType == null)
                {
                    query = @"SELECT TC.X, TC.Y,
                        EM.OptionPerQue,
                        TC.Width, TC.Height,
                        TC.Ques_NO, 
                        EM.Mark_Type,
                        TC.BlockId,
                        EM.Block
                FROM Template_Child TC
                LEFT JOIN Exam_Master EM ON EM.Eid = TC.ExamId
                WHERE TC.ExamId = @examId
                AND TC.Temp_Id = @tempId
                AND TC.Ques_No IS NOT NULL AND TC.Ques_No != ''
                ORDER BY TC.Ques_No,TC.BlockId";
                }
                else
                {
                    query = @"SELECT TC.X, TC.Y,
                        EM.OptionPerQue,
                        TC.Width, TC.Height,
                        TC.Ques_NO, 
                        EM.Mark_Type,
                        TC.BlockId,
                        EM.Block
                FROM Template_Child TC
                LEFT JOIN Exam_Master EM ON EM.TempId = TC.Temp_Id
                WHERE EM.Eid = @examId
                AND TC.Temp_Id = @tempId
                AND TC.Ques_No IS NOT NULL AND TC.Ques_No != ''
                ORDER BY TC.Ques_No,TC.BlockId";
                }



                DataTable questionData = new DataTable();
                questionData.Columns.Add("Question Number", typeof(int)); // Add a column for question number
                questionData.Columns.Add("OptionPerQue", typeof(int));
                questionData.Columns.Add("OptionMarkType", typeof(string));
                questionData.Columns.Add("BlockId", typeof(string));
                questionData.Columns.Add("Block", typeof(string));
                questionData.Columns.Add("Width", typeof(int));
                questionData.Columns.Add("Height", typeof(int));
                // blockSize is the number of rows FindFilledBubblesBlockWise divides each block
                // box into. It is also the entry count at which questionStrings is emptied in the
                // grid loop.
                int blockSize = GetExamBlockSizeFromDatabase(examId);
                // All template rows are read into questionDataList before any cropping, so the
                // reader is finished before the image work starts.
                List<QuestionData> questionDataList = new List<QuestionData>();
                using (DbCommand command = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(command, "@examId", examId);
                    AddParameter(command, "@tempId", tempId);
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                // BlockId and Block are read with GetString, so those columns must
                                // hold text. Block is carried on each crop as AnswerBlockSize.
                                QuestionData question = new QuestionData
                                {
                                    X = reader.IsDBNull(0) ? 0 : Convert.ToInt32(reader[0]),
                                    Y = reader.IsDBNull(1) ? 0 : Convert.ToInt32(reader[1]),
                                    OptionPerQue = reader.IsDBNull(2) ? 0 : Convert.ToInt32(reader[2]),
                                    Width = reader.IsDBNull(3) ? 0 : Convert.ToInt32(reader[3]),
                                    Height = reader.IsDBNull(4) ? 0 : Convert.ToInt32(reader[4]),
                                    QuestionNumber = reader.IsDBNull(5) ? 0 : Convert.ToInt32(reader[5]),
                                    OptionMarkType = reader.IsDBNull(6) ? "" : reader.GetString(6),
                                    BlockId = reader.IsDBNull(7) ? "" : reader.GetString(7),
                                    AnswerBlockSize = reader.IsDBNull(8) ? "" : reader.GetString(8)
                                };
                                questionDataList.Add(question);
                            }
                        }
                    }
                }

                // Using the list
                foreach (QuestionData question in questionDataList)
                {
                    if (question.QuestionNumber != 0)
                    {
                        // questionData gets a row for every numbered question, including those
                        // that share a block, so the grid loop can look up each question's own box
                        // size.
                        questionData.Rows.Add(question.QuestionNumber, question.OptionPerQue, question.OptionMarkType, question.BlockId, question.AnswerBlockSize, question.Width,
                            question.Height);
                        if (question.Width > 0 && question.Height > 0)
                        {
                            Rectangle rect = new Rectangle(question.X, question.Y, question.Width, question.Height);
                            // Only the first question met for each BlockId, in question-number
                            // order, has its box cropped and stored.
                            if (!mappedImagesBlockWise.Any(item => item.blockId == question.BlockId))
                            {
                                string result = "";
                                if (question.OptionMarkType == "Circle")
                                {
                                    result = FindFilledBubblesBlockWise(grayImage, rect, question.OptionPerQue, blockSize, examId);
                                }
                                else if (question.OptionMarkType == "Rounded Rectangle")
                                {
                                    // Rounded rectangles are read with the same block split, one
                                    // answer per row.
                                    result = FindFilledBubblesBlockWise(grayImage, rect, question.OptionPerQue, blockSize, examId);
                                }
                                else
                                {
                                    MessageBox.Show("Please select a valid option mark type for the questions in this exam.", "Invalid Option Mark Type", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                // Bitmap.Clone throws OutOfMemoryException when the rectangle
                                // reaches outside the bitmap, which is why that exception is
                                // reported as a box outside the scan.
                                try
                                {
                                    Bitmap croppedImageSelect = grayImage.Clone(rect, grayImage.PixelFormat);
                                    mappedImagesBlockWise.Add((croppedImageSelect, question.QuestionNumber, question.BlockId, question.AnswerBlockSize));
                                }
                                catch (OutOfMemoryException)
                                {
                                    MessageBox.Show("The bounding box for the selected template is out of the image size. Please check the template settings.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                            }
                        }
                    }
                }
                // questionStrings maps a question number to the block answers not yet handed out.
                // The question that owns the block crop keeps the remainder, and each following
                // row takes the next entry.
                Dictionary<int, string[]> questionStrings = new Dictionary<int, string[]>();
                foreach (DataGridViewRow row in dataGridViewAnswerKey.Rows)
                {
                    int questionNumber = Convert.ToInt32(row.Cells["Question Number"].Value);
                    var mappedData = mappedImagesBlockWise.FirstOrDefault(x => x.QuestionNumber == questionNumber);

                    // Clearing once a full block of entries is held bounds the dictionary.
                    if (questionStrings.Count >= blockSize)
                        questionStrings.Clear();
                    string result = "";
                    if (questionNumber != 0)
                    {
                        // If a grid question number has no questionData row, matchingRows is empty
                        // and the index throws. The general catch below then logs the error, and
                        // the remaining grid rows are not processed.
                        DataRow[] matchingRows = questionData.Select($"[Question Number] = {questionNumber}");
                        int width = Convert.ToInt32(matchingRows[0]["Width"]);
                        int height = Convert.ToInt32(matchingRows[0]["Height"]);
                        if (width > 0 && height > 0)
                        {
                            // Only the question holding the block crop reads marks. It empties
                            // questionStrings first so answers left from a previous block cannot
                            // be taken by this block's rows.
                            if (mappedData.Image != null)
                            {
                                questionStrings.Clear();
                                int getOptionPerQue = Convert.ToInt32(matchingRows[0]["OptionPerQue"]);
                                string getOptionMarkType = matchingRows[0]["OptionMarkType"].ToString();
                                if (getOptionMarkType == "Circle")
                                {
                                    // The block crop is split into blockSize rows, giving one
                                    // comma-separated entry per row, with " " for a row that has
                                    // no mark.
                                    result = FindFilledBubblesBlockWise(mappedData.Image, new Rectangle(0, 0, mappedData.Image.Width, mappedData.Image.Height), getOptionPerQue, blockSize, examId);
                                }
                                else if (getOptionMarkType == "Rounded Rectangle")
                                {
                                    result = FindFilledBubblesBlockWise(mappedData.Image, new Rectangle(0, 0, mappedData.Image.Width, mappedData.Image.Height), getOptionPerQue, blockSize, examId);
                                }
                            }

                            string correctAnswer = row.Cells["Answer Key"].Value?.ToString(); // Get the correct answer

                            // Check if question number already exists
                            string[] answers;
                            // A key for the current question exists only if the same question
                            // number already appeared since the last clear. Otherwise a row
                            // without its own crop starts with an empty array.
                            if (questionStrings.ContainsKey(questionNumber))
                            {
                                answers = questionStrings[questionNumber];
                            }
                            else
                            {
                                answers = result != "" ? result.Split(',') : new string[0];
                            }

                            // Remove the correct answer from the array
                            if (!string.IsNullOrEmpty(correctAnswer) && mappedData.Image == null)
                            {
                                // Entries equal to the value already in the grid cell are removed
                                // only for rows without their own crop, so a freshly split block
                                // keeps every position.
                                answers = answers.Where(answer => answer != correctAnswer).ToArray();
                            }

                            result = string.Join(",", answers);

                            // When answers remain, which is the case for the block's owning
                            // question, the first entry goes into this row and the rest stay in
                            // answers. That remainder is stored under this question number at the
                            // end of the step.
                            MultiAttempt = GetMultiAttemptValue();
                            if (answers.Length > 0)
                            {
                                // If there are remaining answers for the current question
                                string firstAnswer = answers[0];
                                if (MultiAttempt == 1)
                                {
                                    row.Cells["Answer Key"].Value = answers[0];
                                    if (string.IsNullOrWhiteSpace(firstAnswer))
                                    {
                                        blankQuestions += string.Format("{0},", row.Cells["Question Number"].Value);
                                    }
                                    // Remove the first answer from the array
                                    answers = answers.Skip(1).ToArray();
                                }
                                else
                                {
                                    // Without multi-attempt, an entry longer than one character
                                    // means several marks in one row. It is logged and the cell is
                                    // left empty.
                                    if (answers[0].Length > 1)
                                    {
                                        questionAnswerLog += string.Format("Question {0}: {1}\n", row.Cells["Question Number"].Value, answers[0]);
                                    }
                                    row.Cells["Answer Key"].Value = answers[0].Length <= 1 ? answers[0] : "";
                                    if (string.IsNullOrWhiteSpace(firstAnswer))
                                    {
                                        blankQuestions += string.Format("{0},", row.Cells["Question Number"].Value);
                                    }
                                    // Remove the first answer from the array
                                    answers = answers.Skip(1).ToArray();
                                }
                            }
                            else
                            {
                                // A row without a crop takes the next entry from the first key the
                                // dictionary yields. Example with blockSize 5 and letters as
                                // labels: question 1 reads "A,B, ,D,C", keeps A and stores [B,
                                // ,D,C] under key 1. Question 2 then takes B, question 3 takes " "
                                // and is added to blankQuestions, and questions 4 and 5 take D and
                                // C, each storing an empty array under its own number. At question
                                // 6 the dictionary holds five keys and is cleared.
                                if (questionStrings.Count > 0)
                                {
                                    int prevQuestionNumber = questionStrings.Keys.FirstOrDefault();
                                    if (prevQuestionNumber != 0)
                                    {
                                        string prevAnswer = questionStrings[prevQuestionNumber][0];
                                        if (MultiAttempt == 1)
                                        {
                                            row.Cells["Answer Key"].Value = questionStrings[prevQuestionNumber][0];
                                            if (string.IsNullOrWhiteSpace(prevAnswer))
                                            {
                                                blankQuestions += string.Format("{0},", row.Cells["Question Number"].Value);
                                            }
                                            // Remove the first answer from the array
                                            questionStrings[prevQuestionNumber] = questionStrings[prevQuestionNumber].Skip(1).ToArray();
                                        }
                                        else
                                        {
                                            // The same multi-mark rule applies to entries taken
                                            // from the owning question: entries of two or more
                                            // characters are logged, and the cell is emptied.
                                            if (questionStrings[prevQuestionNumber][0].Length > 1)
                                            {
                                                questionAnswerLog += string.Format("Question {0}: {1}\n", row.Cells["Question Number"].Value, questionStrings[prevQuestionNumber][0]);
                                            }
                                            row.Cells["Answer Key"].Value = questionStrings[prevQuestionNumber][0].Length <= 1 ? questionStrings[prevQuestionNumber][0] : "";
                                            if (string.IsNullOrWhiteSpace(prevAnswer))
                                            {
                                                blankQuestions += string.Format("{0},", row.Cells["Question Number"].Value);
                                            }
                                            // Remove the first answer from the array
                                            questionStrings[prevQuestionNumber] = questionStrings[prevQuestionNumber].Skip(1).ToArray();
                                        }
                                    }
                                }

                                else
                                {
                                    // If nothing is stored at all, for example for a row reached
                                    // right after the dictionary was cleared, the cell is emptied.
                                    row.Cells["Answer Key"].Value = "";
                                }
                            }
                            // Add the modified answers back to the dictionary
                            questionStrings[questionNumber] = answers;
                            chksavans.Checked = true;
                        }
                    }
                }

                if (mappedImagesBlockWise.Count > 0)
                {
                    currentIndex = 0;
                    // The preview receives one crop per block id, the first stored for each,
                    // together with blockSize.
                    var getimages = mappedImagesBlockWise.GroupBy(x => x.blockId)
                                    .Select(g => g.First())
                                    .ToList();
                    DisplayCroppedImageBlockWise(getimages, blockSize);
                }
                else
                    MessageBox.Show("No bounding box is set inside the particular questions for the selected template.", "No Data", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            catch (OutOfMemoryException outMemoryEx)
            {
                // This is also reached when FindFilledBubblesBlockWise clones a bubble cell
                // outside the scan, because that call runs before the guarded crop.
                MessageBox.Show("The existing template's bounding box is not set properly; it is outside the image boundaries. Please check the template settings.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                // Any other failure, including database errors, is logged with the method name and
                // ends the scan without a message box.
                string getCurrentMethod = MethodInfo.GetCurrentMethod().Name;
                int getLineNumber = GetCurrentLineNumber();
                LogError($"An error occurred" + ex, getCurrentMethod, FormName, getLineNumber);
            }

        }

        /// <summary>
        /// Splits questionRect into blockSize rows of optionPerQue cells and measures each cell's
        /// darkness. It returns one comma-separated entry per row, holding the labels of cells
        /// darker than 1.5 times the average of all cells, or a single space for a row with none.
        /// </summary>
        public string FindFilledBubblesBlockWise(Bitmap grayImage, Rectangle questionRect, int optionPerQue, int blockSize, int examId)
        {
            int columns = optionPerQue;
            int rows = blockSize;

            // Integer division drops the remainder. A 203-pixel-wide box with 4 options gives
            // 50-pixel cells covering 200 pixels, so the last 3 pixel columns are never read. An
            // optionPerQue or blockSize of 0 throws DivideByZeroException.
            int bubbleWidth = questionRect.Width / columns;
            int bubbleHeight = questionRect.Height / rows;

            List<KeyValuePair<int, double>> bubbleDarknessValues = new List<KeyValuePair<int, double>>();

            for (int rowIndex = 0; rowIndex < rows; rowIndex++)
            {
                for (int c = 0; c < columns; c++)
                {
                    // optionNumber counts cells row by row. With 4 options, the cell in row 2,
                    // column 1 is 2*4+1 = 9, and the grouping below recovers row 9/4 = 2 and
                    // column 9%4 = 1.
                    int optionNumber = rowIndex * columns + c;
                    int bubbleX = questionRect.X + c * bubbleWidth;
                    int bubbleY = questionRect.Y + rowIndex * bubbleHeight;

                    Rectangle bubbleRect = new Rectangle(bubbleX, bubbleY, bubbleWidth, bubbleHeight);
                    Bitmap bubbleImage = grayImage.Clone(bubbleRect, grayImage.PixelFormat);

                    // Every cell in the block is measured before the threshold is set, because the
                    // threshold depends on all of them.
                    double bubbleDarkness = CalculateBubbleDarkness(bubbleImage, 0.1);
                    bubbleDarknessValues.Add(new KeyValuePair<int, double>(optionNumber, bubbleDarkness));
                }
            }

            List<List<KeyValuePair<int, double>>> groupedBubbleDarkness =
                bubbleDarknessValues.GroupBy(b => b.Key / columns)
                    .Select(group => group.OrderBy(b => b.Key % columns).ToList())
                    .ToList();

            // The threshold is relative to this block: if 20 cells average 40, only cells above 60
            // count as marked. When all cells are equally dark, none exceed 1.5 times the average,
            // so the block reads as all blank.
            double overallAverageDarkness = bubbleDarknessValues.Select(b => b.Value).Sum() / bubbleDarknessValues.Count;

            double darknessThreshold = overallAverageDarkness * 1.5;
            StringBuilder filledBubbles = new StringBuilder();

            // Each row's cells are re-keyed by column position 0 to optionPerQue-1, so
            // ConvertBubbleIndexToAnswerBlockwise receives a column index rather than the
            // block-wide option number.
            List<List<KeyValuePair<int, double>>> flippedSubList = new List<List<KeyValuePair<int, double>>>();

            int rowNumber = 0;
            foreach (var subList in groupedBubbleDarkness)
            {
                List<KeyValuePair<int, double>> flippedSubListElement = new List<KeyValuePair<int, double>>();
                int colIndex = 0;
                foreach (var item in subList)
                {
                    flippedSubListElement.Add(new KeyValuePair<int, double>(colIndex, item.Value));
                    colIndex++;
                }
                flippedSubList.Add(flippedSubListElement);
                rowNumber++;
            }
            foreach (var t in flippedSubList)
            {
                bool hasFilledBubble = false;
                foreach (var subList in t)
                {
                    // Append the option to the filled bubbles only if it exceeds the threshold
                    if (subList.Value > darknessThreshold)
                    {
                        // Several marked cells in one row are appended without a separator, so a
                        // row's entry can be longer than one character. The callers treat such an
                        // entry as multiple marks.
                        filledBubbles.Append(ConvertBubbleIndexToAnswerBlockwise(subList.Key, examId));
                        hasFilledBubble = true;
                    }
                }
                if (!hasFilledBubble)
                {
                    filledBubbles.Append(" ");
                }
                // The comparison is by list reference, and each row has its own list, so only the
                // last row gets no trailing comma; three rows give "x,y,z".
                if (t != flippedSubList.Last())
                {
                    filledBubbles.Append(",");
                }
            }

            string result = filledBubbles.ToString();

            return result;
        }

    }
}
