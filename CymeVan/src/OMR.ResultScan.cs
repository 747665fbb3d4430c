/*
 * Scans a loaded OMR sheet image against a saved template and fills the result grid with the
 * detected answers before saving or updating the result. It crops each answer block and each
 * other-details region from a grayscale copy, using template geometry, answer key and mark types
 * fetched in one database query keyed by exam and template id. Block crops go into
 * mappedImagesResultBlockWise and other-details crops into mappedImages, both form fields shared
 * with the display and processing code. Bubble reading splits a block crop into an options-by-rows
 * grid, marks cells darker than 1.5 times the block mean, and maps each filled column to a letter
 * from the exam's Answer_In_Word list. The detected rows are handed out to consecutive grid
 * questions, and resultString then decides whether Process is followed by SaveData, UpdateData or
 * nothing.
 */
using AForge.Imaging;
using AForge.Imaging.Filters;
using CrystalDecisions.CrystalReports.Engine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ZXing;


namespace CymeVan
{
    public partial class OMR : Form, IMessageFilter
    {
        #region Detect circle of OMR                 

        /***************  For detecting Block wise start ************************/
        private void ScanImagesAndSaveResultBlockWise(Bitmap ScanAndLoadImages)
        {
            // Everything runs inside one try, so an out-of-range crop or any other failure stops
            // before Process and saving; the picture box is cleared and then shows the scanned
            // sheet.
            try
            {
                pictureBox1.Image = null;
                pictureBox1.Image = ScanAndLoadImages;

                #region Step 1: Preprocess the Image 
                // Weighted grayscale conversion whose red, green and blue coefficients sum to 1;
                // every later crop and darkness reading uses this single-channel copy, never the
                // colour original.
                Grayscale grayscaleFilter = new Grayscale(0.2125, 0.7154, 0.0721);
                Bitmap grayImage = grayscaleFilter.Apply(ScanAndLoadImages);
                #endregion

                #region Step 2: Detect Filled Bubbles

                // Prepares the shared connection field used by the query below and by the letter
                // lookup, which closes it again after each call.
                DbConnecton();

                // An id passed in through ExamValue takes precedence over the combo box; text that
                // does not parse leaves the id at 0, and the query then runs with 0.
                int examId = 0;
                if (ExamValue != null && ExamValue != "")
                {
                    if (int.TryParse(ExamValue, out int convertedExamId))
                    {
                        examId = convertedExamId;
                    }
                }
                else
                {
                    if (int.TryParse(cmbExam.SelectedValue.ToString(), out int convertedExamId))
                    {
                        examId = convertedExamId;
                    }
                }

                // Same precedence for the template id: TempValue first, then cmbTemplate, with 0
                // when neither parses.
                int tempId = 0;
                if (TempValue != null && TempValue != "")
                {
                    if (int.TryParse(TempValue, out int convertedtemplateId))
                    {
                        tempId = convertedtemplateId;
                    }
                }
                else
                {
                    if (int.TryParse(cmbTemplate.SelectedValue.ToString(), out int convertedTempId))
                    {
                        tempId = convertedTempId;
                    }
                }

                //Query to fetch the X,Y,Width,Height 
                int? Tempvalue = GetTempASBoolean(examId);

                // Reopened only if not already open, since other code sharing this connection
                // closes it after use.
                if (connection.State != ConnectionState.Open)
                    connection.Open();

                string query;
                // A null or zero flag from GetTempASBoolean selects the query that joins
                // Exam_Master on the exam id stored in Template_Child; any other value selects the
                // one that reaches the exam through Exam_Master.TempId and filters on
                // Exam_Master.Eid, so Template_Child.ExamId is not consulted.
                if (Tempvalue == null || Tempvalue == 0)
                {
                    // Both queries return the same columns in the same order, read by index below;
                    // GROUP BY with MAX collapses duplicate answer and mark-type join rows to one
                    // row per template region, and the CASE in ORDER BY puts regions with no
                    // question number before numbered questions.
                    query = "SELECT TC.X, TC.Y,\r\n                                   EM.OptionPerQue,\r\n                                   TC.Width, TC.Height, \r\n                                   MAX(GE.Answer) AS [Answer],\r\n                                   TC.Ques_NO, \r\n                                   TC.Other_Details_Label,\r\n                                   MAX(OT.OtherDetails_Mark_Type) AS [OtherDetails_Mark_Type],\r\n                                   EM.Mark_Type,\r\n                                   TC.BlockId,\r\n                                   EM.Block\r\n                            FROM Template_Child TC\r\n                            LEFT JOIN Generate_Exam GE ON GE.ExamId = TC.ExamId \r\n                                AND GE.QueNo = TC.Ques_NO AND GE.DeleteStatus=0\r\n                            LEFT JOIN Exam_Master EM ON EM.Eid = TC.ExamId\r\n                            LEFT JOIN OtherDetails_TemplateDetails OT ON OT.OtherDetails_Name = TC.Other_Details_Label \r\n                                AND OT.ExamId = TC.ExamId \r\n                            WHERE TC.ExamId = @examId\r\n                            AND TC.Temp_Id = @tempId\r\n                            GROUP BY \r\n                                   TC.X, TC.Y,\r\n                                   EM.OptionPerQue,\r\n                                   TC.Width, TC.Height, \r\n                                   TC.Ques_NO, \r\n                                   TC.Other_Details_Label,\r\n                                   EM.Mark_Type,\r\n                                   TC.BlockId,\r\n                                   EM.Block\r\n                            ORDER BY \r\n                                   CASE WHEN TC.Ques_NO IS NULL OR TC.Ques_NO = '' THEN 0 ELSE 1 END,\r\n                                   TC.Ques_No";

                }
                else
                {
                    query = "SELECT TC.X, TC.Y,\r\n                        EM.OptionPerQue,\r\n                        TC.Width, TC.Height, \r\n                        MAX(GE.Answer) AS [Answer],\r\n                        TC.Ques_NO, \r\n                        TC.Other_Details_Label,\r\n                        MAX(OT.OtherDetails_Mark_Type) AS [OtherDetails_Mark_Type],\r\n                        EM.Mark_Type,\r\n                        TC.BlockId,\r\n                        EM.Block\r\n                    FROM Template_Child TC\r\n                    LEFT JOIN Exam_Master EM ON EM.TempId = TC.Temp_Id\r\n                    LEFT JOIN Generate_Exam GE ON GE.ExamId = EM.Eid \r\n                        AND GE.QueNo = TC.Ques_No AND GE.DeleteStatus=0\r\n                    LEFT JOIN OtherDetails_TemplateDetails OT ON OT.OtherDetails_Name = TC.Other_Details_Label\r\n                        AND OT.ExamId = EM.Eid \r\n                    WHERE EM.Eid = @examId \r\n                    " +
                            "AND TC.Temp_Id = @tempId" +
                            "\r\n                    GROUP BY \r\n                            TC.X, TC.Y,\r\n                            EM.OptionPerQue,\r\n                            TC.Width, TC.Height, \r\n                            TC.Ques_NO, \r\n                            TC.Other_Details_Label,\r\n                            EM.Mark_Type,\r\n                            TC.BlockId,\r\n                            EM.Block\r\n                   ORDER BY \r\n                           CASE WHEN TC.Ques_NO IS NULL OR TC.Ques_NO = '' THEN 0 ELSE 1 END,\r\n                           TC.Ques_No";

                }

                // Lookup table keyed by question number for the grid loop below; only numbered
                // questions are added, and its Width and Height decide whether a grid row is
                // processed at all.
                DataTable boundingBoxTable = new DataTable();
                boundingBoxTable.Columns.Add("Ques. No.", typeof(int));
                boundingBoxTable.Columns.Add("Answer", typeof(string));
                boundingBoxTable.Columns.Add("OtherDetailsLabel", typeof(string));
                boundingBoxTable.Columns.Add("OptionPerQue", typeof(int));
                boundingBoxTable.Columns.Add("OptionMarkType", typeof(string));
                boundingBoxTable.Columns.Add("BlockId", typeof(string));
                boundingBoxTable.Columns.Add("Block", typeof(string));
                boundingBoxTable.Columns.Add("Width", typeof(int));
                boundingBoxTable.Columns.Add("Height", typeof(int));

                // Get the exam block size from the database
                int blockSize = GetExamBlockSizeFromDatabase(examId);

                // All rows are read into this list first, so the reader is closed before any image
                // work or further database calls run.
                List<QuestionOtherData> questionDataList = new List<QuestionOtherData>();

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
                                // Nulls become 0 or an empty string, so a region without a
                                // question number gets QuestionNumber 0 and goes to the
                                // other-details branch; column 11, Exam_Master.Block, is carried
                                // as AnswerBlockSize. Text columns are read with GetString, so
                                // they must come back as text.
                                QuestionOtherData questionData = new QuestionOtherData
                                {
                                    X = reader.IsDBNull(0) ? 0 : Convert.ToInt32(reader[0]),
                                    Y = reader.IsDBNull(1) ? 0 : Convert.ToInt32(reader[1]),
                                    OptionPerQue = reader.IsDBNull(2) ? 0 : Convert.ToInt32(reader[2]),
                                    Width = reader.IsDBNull(3) ? 0 : Convert.ToInt32(reader[3]),
                                    Height = reader.IsDBNull(4) ? 0 : Convert.ToInt32(reader[4]),
                                    Answer = reader.IsDBNull(5) ? "" : reader.GetString(5),
                                    QuestionNumber = reader.IsDBNull(6) ? 0 : Convert.ToInt32(reader[6]),
                                    OtherDetailsLabel = reader.IsDBNull(7) ? "" : reader.GetString(7),
                                    OtherDetailsMarkType = reader.IsDBNull(8) ? "" : reader.GetString(8),
                                    OptionMarkType = reader.IsDBNull(9) ? "" : reader.GetString(9),
                                    BlockId = reader.IsDBNull(10) ? "" : reader.GetString(10),
                                    AnswerBlockSize = reader.IsDBNull(11) ? "" : reader.GetString(11)
                                };
                                questionDataList.Add(questionData);
                            }
                        }
                    }
                }

                foreach (QuestionOtherData question in questionDataList)
                {
                    // Non-zero question numbers are answer regions; 0 marks an other-details
                    // region handled in the else branch.
                    if (question.QuestionNumber != 0)
                    {
                        boundingBoxTable.Rows.Add(
                            question.QuestionNumber,
                            question.Answer,
                            question.OtherDetailsLabel,
                            question.OptionPerQue,
                            question.OptionMarkType,
                            question.BlockId,
                            question.AnswerBlockSize,
                            question.Width,
                            question.Height
                        );

                        // Check if the coordinates are valid
                        if (question.Width > 0 && question.Height > 0)
                        {
                            // All questions of one answer block share a BlockId, and only the
                            // first one met in query order is cropped and stored; later questions
                            // of that block, and any block already present in
                            // mappedImagesResultBlockWise, add nothing here.
                            Rectangle boundingBox = new Rectangle(question.X, question.Y, question.Width, question.Height);

                            // Check if the bounding box already exists in the mapped images
                            if (!mappedImagesResultBlockWise.Any(item => item.BlockId == question.BlockId))
                            {
                                // Detect options based on OptionMarkType
                                string detectedOption = "";
                                // "Circle" and "Rounded Rectangle" take the same detection call;
                                // any other mark type, including an empty one from a null column,
                                // skips detection for this question but the block is still cropped
                                // below.
                                if (question.OptionMarkType == "Circle")
                                {
                                    detectedOption = FindFilledBubblesBlockWise(
                                        grayImage,
                                        boundingBox,
                                        question.OptionPerQue,
                                        blockSize,
                                        examId
                                    );
                                }
                                else if (question.OptionMarkType == "Rounded Rectangle")
                                {
                                    detectedOption = FindFilledBubblesBlockWise(
                                        grayImage,
                                        boundingBox,
                                        question.OptionPerQue,
                                        blockSize,
                                        examId
                                    );
                                }
                                else
                                {
                                    // Shown inside the loop, so the warning appears once for each
                                    // block whose mark type is not recognised.
                                    System.Windows.Forms.MessageBox.Show(
                                        "Please select a valid option mark type for the questions in this exam.",
                                        "Invalid Option Mark Type",
                                        System.Windows.Forms.MessageBoxButtons.OK,
                                        System.Windows.Forms.MessageBoxIcon.Warning
                                    );
                                }
                                // Bitmap.Clone throws OutOfMemoryException when the rectangle
                                // falls outside the image; the method then returns at once,
                                // skipping the grid update and saving.
                                try
                                {
                                    Bitmap croppedImage = grayImage.Clone(boundingBox, grayImage.PixelFormat);
                                    // The tuple keeps the question number so the grid loop can
                                    // find this crop again through the block's first question.
                                    mappedImagesResultBlockWise.Add((croppedImage, question.QuestionNumber, question.BlockId, question.AnswerBlockSize));

                                }
                                catch (System.OutOfMemoryException)
                                {
                                    MessageBox.Show("The bounding box for the selected template is out of the image size. Please check the template settings.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Check if the coordinates are valid
                        if (question.Width > 0 && question.Height > 0)
                        {
                            // Other-details regions are checked against the image bounds before
                            // cropping, so an out-of-range one is skipped quietly instead of
                            // aborting the scan.
                            Rectangle boundingBox = new Rectangle(question.X, question.Y, question.Width, question.Height);

                            // Check if the bounding box is valid
                            if (boundingBox.X >= 0 && boundingBox.Y >= 0 && boundingBox.Right <= grayImage.Width && boundingBox.Bottom <= grayImage.Height)
                            {
                                Bitmap croppedImage = grayImage.Clone(boundingBox, grayImage.PixelFormat);
                                if (croppedImage != null)
                                {
                                    // Stored with its label so the first entry can be shown after
                                    // detection; FetchOtherDetails also reads the crop only when a
                                    // mark type is set.
                                    mappedImages.Add((croppedImage, question.QuestionNumber, question.OtherDetailsLabel));

                                    // Detect other details based on OtherDetailsMarkType
                                    if (!string.IsNullOrEmpty(question.OtherDetailsMarkType))
                                    {
                                        FetchOtherDetails(question.OtherDetailsLabel, croppedImage, question.OtherDetailsMarkType);
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                // Holds the detected row answers of the current block that have not yet been
                // handed out, keyed by the block's first question number; they are given to the
                // following grid rows in the order those rows appear.
                Dictionary<int, string[]> multipleDetectedOption = new Dictionary<int, string[]>();
                // Now iterate through the dataGridViewResult rows
                foreach (DataGridViewRow row in dataGridViewResult.Rows)
                {
                    // Only the first question of each block has a crop, so for the rest
                    // FirstOrDefault returns the default tuple, whose Bitmap is null.
                    int questionNumber = Convert.ToInt32(row.Cells["Ques. No."].Value);
                    var mappedImage = mappedImagesResultBlockWise.FirstOrDefault(x => x.QuestionNumber == questionNumber);

                    // Logic for selecting multiple answers:-
                    if (multipleDetectedOption.Count >= 5)
                    {
                        multipleDetectedOption.Clear();
                    }
                    string additionalOptions = "";
                    if (questionNumber != 0)
                    {
                        // Each non-zero grid question number needs a matching row in
                        // boundingBoxTable; if none exists, rowInfo[0] throws and the outer catch
                        // logs the error, so nothing is saved.
                        var rowInfo = boundingBoxTable.Select($"[Ques. No.] = {questionNumber}");
                        int width = Convert.ToInt32(rowInfo[0]["Width"]);
                        int height = Convert.ToInt32(rowInfo[0]["Height"]);

                        if (width > 0 && height > 0)
                        {
                            if (mappedImage.Bitmap != null)
                            {
                                // A crop marks the start of a new block, so options left over from
                                // the previous block are discarded before this block is read as
                                // one image.
                                multipleDetectedOption.Clear();
                               
                                int optionPerQue = Convert.ToInt32(rowInfo[0]["OptionPerQue"]);
                                string optionMarkType = rowInfo[0]["OptionMarkType"].ToString();

                                if (optionMarkType == "Circle")
                                {
                                    // The whole crop is read as a grid of optionPerQue columns and
                                    // blockSize rows, giving one comma-separated entry per row,
                                    // for example "B,A,D,C, " for a five-row block.
                                    additionalOptions = FindFilledBubblesResultBlockWise(
                                        mappedImage.Bitmap,
                                        new Rectangle(0, 0, mappedImage.Bitmap.Width, mappedImage.Bitmap.Height),
                                        optionPerQue,
                                        blockSize,
                                        examId
                                    );
                                }
                                else if (optionMarkType == "Rounded Rectangle")
                                {
                                    additionalOptions = FindFilledBubblesResultBlockWise(
                                        mappedImage.Bitmap,
                                        new Rectangle(0, 0, mappedImage.Bitmap.Width, mappedImage.Bitmap.Height),
                                        optionPerQue,
                                        blockSize,
                                        examId
                                    );
                                }
                            }

                            // Split the detected options into an array
                            string[] detectedOptions;
                            if (multipleDetectedOption.ContainsKey(questionNumber))
                            {
                                detectedOptions = multipleDetectedOption[questionNumber];
                            }
                            else
                            {
                                // An empty result, as for every non-first question of a block,
                                // gives an empty array, so the answer is then drawn from the
                                // stored block options below.
                                detectedOptions = additionalOptions == "" ? new string[0] : additionalOptions.Split(',');
                            }

                            // Remove the correct answer (answer taken from the template/database) from detectedOptions
                            string correctAnswerOption = row.Cells["Answer"].Value?.ToString();
                            // Entries equal to the cell's current Answer text are dropped before
                            // any assignment, so that value is never handed out from the detected
                            // list.
                            if (!string.IsNullOrEmpty(correctAnswerOption))
                            {
                                detectedOptions = detectedOptions.Where(option => option != correctAnswerOption).ToArray();
                            }

                            string concatenatedString = string.Join(",", detectedOptions);

                            // Worked case: block-first question 1 reads "B,A,D,C, " with an empty
                            // Answer cell, so it gets "B" and [A,D,C," "] is stored; questions 2
                            // to 5 then receive A, D, C and " " from the stored array in turn.
                            if (detectedOptions.Length > 0)
                            {
                                // Set the first option to the Answer column
                                row.Cells["Answer"].Value = detectedOptions[0];
                                detectedOptions = detectedOptions.Skip(1).ToArray(); // Remove the first option
                            }
                            else if (multipleDetectedOption.Count > 0)
                            {
                                // Use the next available options from multipleDetectedOption
                                var nextAvailableQuestion = multipleDetectedOption.Keys.FirstOrDefault();
                                // 0 is the default from FirstOrDefault on an empty key set, so
                                // question number 0 is never drawn from. An empty stored array
                                // leaves the answer blank.
                                if (nextAvailableQuestion != 0 && multipleDetectedOption[nextAvailableQuestion].Length > 0)
                                {
                                    row.Cells["Answer"].Value = multipleDetectedOption[nextAvailableQuestion][0];
                                    multipleDetectedOption[nextAvailableQuestion] = multipleDetectedOption[nextAvailableQuestion].Skip(1).ToArray();
                                }
                                else
                                {
                                    row.Cells["Answer"].Value = "";
                                }
                            }
                            else
                            {
                                // No detected options and nothing stored for the block, so the
                                // answer is cleared.
                                row.Cells["Answer"].Value = "";
                            }

                            // Write back updated detectedOptions to ensure multipleDetectedOption has the latest state
                            if (mappedImage.Bitmap != null)
                                multipleDetectedOption[questionNumber] = detectedOptions;

                            // Ticked for every processed question with a positive-size region,
                            // whether or not any option was found.
                            chkDetMulAns.Checked = true;
                        }
                    }
                }

                // GroupedImages is set to the same list instance, and currentIndex restarts at 0
                // for the code that steps through it.
                if (mappedImagesResultBlockWise.Count > 0)
                {
                    GroupedImages = mappedImagesResultBlockWise;
                    currentIndex = 0;

                    // Display cropped images in FlowLayoutPanel
                    var distinctImages = mappedImagesResultBlockWise
                        .GroupBy(x => x.BlockId)
                        .Select(g => g.First())
                        .ToList();
                    // One crop per BlockId is shown, in the order the blocks were first added.
                    DisplayCroppedImageResultBlockWise(distinctImages, blockSize);

                    // Display the first cropped image in the PictureBox
                    if (mappedImages.Count > 0)
                    {
                        // Shows the first other-details crop, using the just-reset currentIndex.
                        DisplayCroppedImage(mappedImages[currentIndex]);
                    }
                }
                else
                {
                    // The message does not stop the run; the resultString handling below still
                    // processes and saves.
                    MessageBox.Show("No bounding box is set inside the particular questions for the selected template.", "No Data", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // resultString selects the save path: "Yes" processes and updates the records for
                // studentIds, "Cancel" only resets it, "No" does nothing and keeps the value, and
                // any other value, including an empty one, processes and saves a new result.
                if (resultString != "Yes" && resultString != "No" && resultString != "Cancel")
                {
                    Process();
                    SaveData();
                    resultString = "";
                }
                else if (resultString == "Yes")
                {
                    Process();
                    UpdateData(studentIds);
                    resultString = "";
                }
                else if (resultString == "Cancel")
                {
                    resultString = "";
                }
            }
            catch (System.OutOfMemoryException)
            {
                // Reached when a Clone outside the inner try, such as a bubble cell in
                // FindFilledBubblesResultBlockWise, falls outside its source image.
                MessageBox.Show("The existing template's bounding box is not set properly; it is outside the image boundaries. Please check the template settings.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            catch (Exception ex)
            {
                // Any other failure is logged with the method name and line number, and the user
                // is told that nothing was saved.
                string currentMethodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError("An error occurred" + ex, currentMethodName, FormName, lineNumber);
                MessageBox.Show("An error occurred while detecting the answers. The results were not saved.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

   
        /// <summary>
        /// Splits questionRect into optionPerQue equal columns and blockSize equal rows, measures
        /// each cell's darkness, and treats as filled every cell darker than 1.5 times the mean of
        /// all cells in the block. The result has one entry per row, joined by commas: the letters
        /// of all filled columns in that row from left to right, or a single space when none
        /// passed. A zero optionPerQue or blockSize throws a division by zero, which the caller's
        /// general catch handles.
        /// </summary>
        public string FindFilledBubblesResultBlockWise(Bitmap grayImage, Rectangle questionRect, int optionPerQue, int blockSize, int examId)
        {
            int columns = optionPerQue;
            int rows = blockSize;

            // Integer division: a 203 by 251 pixel block with 4 options and 5 rows gives 50 by 50
            // cells, and the 3 leftover pixels on the right and 1 at the bottom are never read.
            int bubbleWidth = questionRect.Width / columns;
            int bubbleHeight = questionRect.Height / rows;

            #region Detect SingleBubble
            List<KeyValuePair<int, double>> allBubbles = new List<KeyValuePair<int, double>>();
            for (int row = 0; row < rows; row++)
            {
                for (int col = 0; col < columns; col++)
                {
                    // Row-major index, so with 4 columns the cell in row 2, column 1 gets 9; the
                    // grouping below recovers row 2 as 9 / 4 and column 1 as 9 % 4.
                    int index = row * columns + col;
                    int x = questionRect.X + col * bubbleWidth;
                    int y = questionRect.Y + row * bubbleHeight;
                    Rectangle bubbleRect = new Rectangle(x, y, bubbleWidth, bubbleHeight);
                    // Clone throws OutOfMemoryException if the cell lies outside the image, which
                    // the caller catches.
                    Bitmap bubbleImage = grayImage.Clone(bubbleRect, grayImage.PixelFormat);

                    // Calculate darkness for the bubble
                    double darkness = CalculateBubbleDarkness(bubbleImage, 0.1);
                    allBubbles.Add(new KeyValuePair<int, double>(index, darkness));
                }
            }

            // Groups cells by row and orders each group by column; since cells were added row by
            // row, the order stays the same.
            List<List<KeyValuePair<int, double>>> sortedRows = allBubbles
               .GroupBy(b => b.Key / columns)
               .Select(group => group.OrderBy(b => b.Key % columns).ToList()) // Sort bubbles within each row
               .ToList();

            // The threshold is relative to the whole block, not to each row. Example: 5 rows of 4
            // with one mark per row at darkness 40 and the rest at 10 give a mean of 17.5 and a
            // threshold of 26.25, so exactly one bubble per row passes; if every cell is equally
            // dark, none passes.
            double meanDarkness = allBubbles.Sum(b => b.Value) / allBubbles.Count;
            double threshold = meanDarkness * 1.5; // Use 50% above the mean as the threshold

            StringBuilder result = new StringBuilder();
            var sortedRowsWithIndex = new List<List<KeyValuePair<int, double>>>();
            int rowIndex = 0;
            foreach (var row in sortedRows)
            {
                // Re-keys each bubble by its column position, 0 to columns-1, which is the index
                // the letter lookup expects.
                var rowWithIndex = new List<KeyValuePair<int, double>>();
                int colIndex = 0;
                foreach (var bubble in row)
                {
                    rowWithIndex.Add(new KeyValuePair<int, double>(colIndex, bubble.Value));
                    colIndex++;
                }
                sortedRowsWithIndex.Add(rowWithIndex);
                rowIndex++;
            }

            // Detect filled bubbles based on the adaptive threshold
            foreach (var row in sortedRowsWithIndex)
            {
                bool rowMatched = false;
                foreach (var bubble in row)
                {
                    // Several bubbles in one row can pass, and their letters are then joined with
                    // no separator, for example "AC".
                    if (bubble.Value > threshold)
                    {
                        result.Append(ConvertBubbleIndexToAnswerResultBlockwise(bubble.Key, examId));
                        rowMatched = true;
                    }
                }

                // If no bubble in the row is filled, append an empty string to maintain alignment
                if (!rowMatched)
                {
                    // A space rather than nothing keeps one entry per row, so the caller's comma
                    // split still lines rows up with consecutive questions.
                    result.Append(" ");
                }

                // Append a comma to separate the rows
                if (row != sortedRowsWithIndex.Last())
                {
                    // Last() returns the final row list itself and the comparison is by reference,
                    // so only the final row gets no trailing comma.
                    result.Append(",");
                }

                #endregion End Of SingleBubble
            }
            string resultEnd = result.ToString();
            return resultEnd;
        }

        /// <summary>
        /// Fills OMRSheetPortionImage with one zoomed, docked picture box per block crop and writes
        /// a block id into SheetPortionTB. A call from another thread is re-posted to the UI thread
        /// through Invoke and then returns.
        /// </summary>
        private void DisplayCroppedImageResultBlockWise(List<(Bitmap Bitmap, int QuestionNumber, string BlockId, string AnswerBlockSize)> croppedImages, int blockSize)
        {
            if (SheetPortionTB.InvokeRequired)
            {
                SheetPortionTB.Invoke(new MethodInvoker(delegate ()
                {
                    DisplayCroppedImageResultBlockWise(croppedImages, blockSize);
                }));
                return;
            }

            // Check if the control is disposed
            if (SheetPortionTB.IsDisposed)
            {
                return;
            }

            // The previous block pictures are removed before the new set is added.
            OMRSheetPortionImage.Controls.Clear();

            foreach (var item in croppedImages)
            {
                PictureBox pictureBox = new PictureBox
                {
                    Dock = DockStyle.Fill,
                    Image = item.Bitmap,
                    SizeMode = PictureBoxSizeMode.Zoom
                };

                OMRSheetPortionImage.Controls.Add(pictureBox);

                try
                {
                    // The text is replaced on each pass, so after the loop the box holds the id of
                    // the last block in the list, followed by a newline.
                    SheetPortionTB.Text = item.BlockId + "\n";
                }
                catch (System.ObjectDisposedException ex)
                {
                    string currentMethodName = MethodBase.GetCurrentMethod().Name;
                    int lineNumber = GetCurrentLineNumber();
                    LogError("An error occurred" + ex, currentMethodName, FormName, lineNumber);
                    // If the text box was disposed during the loop, the error is logged and the
                    // remaining blocks are not added.
                    break;
                }
            }
        }

        // Convert bubble index to answer character
        private char ConvertBubbleIndexToAnswerResultBlockwise(int index, int examId)
        {
               // Looks up the exam's Answer_In_Word list, splits it on commas and returns the
               // first non-space character of the entry at the given column, for example 'C' for
               // column 2 of "A,B,C,D". It runs one query per filled bubble; a missing row, a null
               // value or a column past the end of the list gives a space.
               char answer = ' '; // Default value in case of failure
               // This overload takes no examId, unlike the one used by the caller. The value feeds
               // only the block index below. Callers pass a column index, which is used directly
               // as the position.
               int blockSize = GetExamBlockSizeFromDatabase(); // Get the number of characters in each block
               DbConnecton();

               if (connection.State != ConnectionState.Open)
                   connection.Open();

               string query = "SELECT Answer_In_Word FROM Exam_Master WHERE Eid = @examId";
               using (DbCommand command = _dbManager.CreateCommand(query, connection))
               {
                   AddParameter(command, "@examId", examId);
                   var result = command.ExecuteScalar();
                   if (result != null && result != DBNull.Value)
                   {
                       string resultString = result.ToString();
                       string[] resultArray = resultString.Split(',');

                       // Calculate the block index and position within the block
                       int blockIndex = index / blockSize;
                       int positionInBlock = index;

                       if (positionInBlock >= 0 && positionInBlock < resultArray.Length)
                       {
                           // An entry that is empty or only spaces, for example from ",,", leaves
                           // the default.
                           string entry = resultArray[positionInBlock].Trim();
                           if (entry.Length > 0) answer = entry[0];
                       }
                   }
               }

               // The shared connection is left closed after every lookup, and the next call
               // reopens it by checking State.
               if (connection.State != ConnectionState.Closed)
                   connection.Close();

               return answer;
        }

        /***************  For detecting Block wise end ************************/
    }

}
#endregion
