/*
 * Reads each image in a chosen folder as an OMR answer sheet, one sheet at a time, and runs
 * detection, display and saving for it. Each image is cropped to its marks and content, converted
 * to grayscale, and matched against template rectangles loaded from the database for the current
 * exam and template. Regions with a question number are read one block at a time, and regions
 * without one go through the other-details path. Detected answers are spread over the rows of
 * dataGridViewResult, the progress bar advances, and the form field resultString decides whether
 * the sheet is saved, updated or skipped. The remaining handlers switch the form between
 * existing-template and new-template modes, refresh the scanner source list, and check the create
 * right.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Linq; // For LINQ
using ZXing;
using System.Drawing;
using ZXing.QrCode;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using AForge.Imaging.Filters;
using WIA;
using System.Data.SqlClient;


namespace CymeVan
{
    public partial class OMR : Form, IMessageFilter
    {
        /// <summary>
        /// Runs as an async void method on the UI thread. Each awaited delay hands control back to
        /// the message loop between sheets, so the form repaints and other events can fire while
        /// the loop is paused. No exception can reach a caller, which is why the whole body sits
        /// inside try blocks. The form-level collections mappedImages and
        /// mappedImagesResultBlockWise are rebuilt for every sheet, so after the loop they describe
        /// only the last sheet.
        /// </summary>
        private async void ProcessImagesBlockWise(string imagePath)
        {
            try
            {
                // Index 0 in either combo box counts as nothing chosen; the else branch names the
                // institute first when both are missing.
                if (cmbInstitute.SelectedIndex != 0 && cmbExam.SelectedIndex != 0)
                {
                    // An empty path is reported before the folder's existence is checked, so the
                    // two cases give different messages.
                    if (!string.IsNullOrEmpty(imagePath)) // Check if the path is not empty
                    {
                        if (Directory.Exists(imagePath)) // Check if it's a valid directory
                        {
                            try
                            {
                                // Only the top folder is searched. The extension test is
                                // case-insensitive through ToLower, so "A.PNG" matches. Files are
                                // sorted by full path with the default string comparer, so
                                // "sheet10.png" is processed before "sheet2.png".
                                string[] imageFiles = Directory.GetFiles(imagePath, "*.*", SearchOption.TopDirectoryOnly)
                                    .Where(file => file.ToLower().EndsWith(".png") ||
                                    file.ToLower().EndsWith(".jpeg") ||
                                    file.ToLower().EndsWith(".jpg") ||
                                    file.ToLower().EndsWith(".gif") ||
                                    file.ToLower().EndsWith(".bmp"))
                                    .OrderBy(file => file)
                                    .ToArray(); // Filter image files

                                // An empty folder returns here, before any progress control is
                                // shown.
                                if (imageFiles.Length == 0)
                                {
                                    MessageBox.Show("No image files found in the selected folder.", "No Images", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }

                                OMRsheetCountTitle.Visible = true; // Show the label
                                ImagesCount.Visible = true;
                                ImageCountableProgressbar.Visible = true;
                                ImagesCount.Text = imageFiles.Length.ToString(); // Set the count label

                                // Initialize progress bar
                                ImageCountableProgressbar.Minimum = 0;
                                // Maximum equals the sheet count, so each processed sheet adds
                                // exactly one step.
                                ImageCountableProgressbar.Maximum = imageFiles.Length;
                                ImageCountableProgressbar.Value = 0;

                                foreach (var imageFile in imageFiles)
                                {
                                    // Clears the previous sheet's controls, crops and preview, so
                                    // regions from one sheet never mix into the next sheet's
                                    // detection or display.
                                    OMRSheetPortionImage.Controls.Clear();
                                    SheetPortionTB.Clear();
                                    mappedImages.Clear();
                                    mappedImagesResultBlockWise.Clear();
                                    pictureBox1.Image = null;
                                    // Load the image from the provided path
                                    Bitmap originalImage = new Bitmap(imageFile);

                                    // Crop and process the image
                                    Rectangle initialCropMarks = rbtnWIA.Checked ? FindCropMarks1(originalImage) : FindCropMarksTwainDriver(originalImage);

                                    // FindCropMarks1 is used when rbtnWIA is checked and
                                    // FindCropMarksTwainDriver otherwise. The source bitmap is
                                    // disposed right after cropping, so only the cropped image is
                                    // carried forward.
                                    Bitmap initialCroppedImage1 = CropImage1(originalImage, initialCropMarks);
                                    originalImage.Dispose();
                                    // The variable is reassigned with the border-trimmed result
                                    // using threshold 30; everything after this works on the
                                    // trimmed image.
                                    initialCroppedImage1 = AutoCropBlackBorders(initialCroppedImage1, threshold: 30);
                                    // Convert cropped image to grayscale

                                    AForge.Imaging.Filters.Grayscale grayscaleFilter = new AForge.Imaging.Filters.Grayscale(0.2125, 0.7154, 0.0721);
                                    // The weights 0.2125, 0.7154 and 0.0721 are the BT.709 luma
                                    // coefficients. This first gray copy is used only to find the
                                    // top and left content edges.
                                    Bitmap grayImage1 = grayscaleFilter.Apply(initialCroppedImage1);
                                    // Find the first non-white row and column in the grayscale image
                                    int yvalue = FindFirstNonWhiteRow(grayImage1);
                                    // Example: for a 1000x1400 gray image whose first non-white
                                    // row is 12 and first non-white column is 8, the rectangle
                                    // below is (8, 12, 992, 1388). Only the top and left white
                                    // margins are removed; the right and bottom edges are kept.
                                    int xvalue = FindFirstNonWhiteColumn(grayImage1);

                                    // Define the rectangle to keep after cropping (from the first non-white row and column to the bottom-right of the grayscale image)
                                    Rectangle finalCropRect = new Rectangle(xvalue, yvalue, grayImage1.Width - xvalue, grayImage1.Height - yvalue);
                                    // The gray copy is disposed here because only the two offsets
                                    // were needed from it.
                                    grayImage1.Dispose();

                                    // Crop the final image using AForge Crop filter
                                    AForge.Imaging.Filters.Crop cropFilter = new AForge.Imaging.Filters.Crop(finalCropRect);
                                    // The crop is applied to the trimmed colour image, not the
                                    // gray one. The result stays in pictureBox1 as the preview,
                                    // and the trimmed source is disposed next.
                                    Bitmap processedImage = cropFilter.Apply(initialCroppedImage1);
                                    initialCroppedImage1.Dispose();
                                    pictureBox1.Image = processedImage;

                                    // Convert the processed image to grayscale
                                    AForge.Imaging.Filters.Grayscale filter = new AForge.Imaging.Filters.Grayscale(0.2125, 0.7154, 0.0721);
                                    // All template rectangles below are measured against this
                                    // second grayscale image. It is disposed only at the end of
                                    // the sheet, after every region has been cloned from it.
                                    Bitmap grayImage = filter.Apply(processedImage);


                                    // Your SQL logic for fetching bounding box coordinates
                                    DbConnecton();

                                    // A non-empty ExamValue takes precedence over the combo box.
                                    // Text that does not parse leaves examId at 0, and a null
                                    // SelectedValue throws, which ends the run through the general
                                    // handler.
                                    int examId = 0;
                                    if (ExamValue != null && ExamValue != "")
                                    {
                                        if (int.TryParse(ExamValue, out int selectedExamId))
                                        {
                                            examId = selectedExamId;
                                        }
                                    }
                                    else
                                    {
                                        if (int.TryParse(cmbExam.SelectedValue.ToString(), out int selectedExamId))
                                        {
                                            examId = selectedExamId;
                                        }
                                    }

                                    // Uses the same precedence as the exam id: a non-empty
                                    // TempValue wins over cmbTemplate, and unparseable text leaves
                                    // 0.
                                    int tempId = 0;
                                    if (TempValue != null && TempValue != "")
                                    {
                                        if (int.TryParse(TempValue, out int selectedTempId))
                                        {
                                            tempId = selectedTempId;
                                        }
                                    }
                                    else
                                    {
                                        if (int.TryParse(cmbTemplate.SelectedValue.ToString(), out int selectedTempId))
                                        {
                                            tempId = selectedTempId;
                                        }
                                    }

                                    // The value from GetTempASBoolean chooses between the two
                                    // queries below. The connection is opened only when it is not
                                    // already open.
                                    int? tempASBoolean = GetTempASBoolean(examId);
                                    if (connection.State != ConnectionState.Open)
                                    {
                                        connection.Open();
                                    }

                                    string query;
                                    // With null or 0, template rows are tied to the exam through
                                    // TC.ExamId. Otherwise Exam_Master is joined on TempId, so the
                                    // template's rows are reached through the exam's template
                                    // link. Both queries take answer keys only from rows with
                                    // DeleteStatus 0, and both list rows without a question number
                                    // first, then by Ques_No.
                                    if (tempASBoolean == null || tempASBoolean == 0)
                                    {
                                        query = @"SELECT TC.X, TC.Y, EM.OptionPerQue, TC.Width, TC.Height, 
                                             GE.Answer, TC.Ques_NO, TC.Other_Details_Label,
                                             OT.OtherDetails_Mark_Type, EM.Mark_Type,TC.BlockId,EM.Block
                                             FROM Template_Child TC
                                             LEFT JOIN Generate_Exam GE ON GE.ExamId = TC.ExamId AND GE.QueNo = TC.Ques_No
                                                AND GE.DeleteStatus=0
                                             LEFT JOIN Exam_Master EM ON EM.Eid = TC.ExamId
                                             LEFT JOIN OtherDetails_TemplateDetails OT 
                                                ON OT.OtherDetails_Name = TC.Other_Details_Label 
                                                AND OT.ExamId = TC.ExamId 
                                             WHERE TC.ExamId = @examId AND TC.Temp_Id = @tempId
                                             ORDER BY 
                                                    CASE WHEN TC.Ques_NO IS NULL OR TC.Ques_NO = '' THEN 0 ELSE 1 END,
                                                    TC.Ques_No";
                                    }
                                    else
                                    {
                                        query = @"SELECT TC.X, TC.Y, EM.OptionPerQue, TC.Width, TC.Height, 
                                             GE.Answer, TC.Ques_NO, TC.Other_Details_Label,
                                             OT.OtherDetails_Mark_Type, 
											 EM.Mark_Type,TC.BlockId,EM.Block
                                             FROM Template_Child TC
                                             LEFT JOIN Exam_Master EM ON EM.TempId = TC.Temp_Id
                                             LEFT JOIN Generate_Exam GE ON GE.ExamId = EM.Eid AND GE.QueNo = TC.Ques_No
                                                AND GE.DeleteStatus=0
                                             LEFT JOIN OtherDetails_TemplateDetails OT 
                                                ON OT.OtherDetails_Name = TC.Other_Details_Label 
                                               AND OT.ExamId = EM.Eid 
                                             WHERE EM.Eid = @examId
											 AND TC.Temp_Id = @tempId
                                             ORDER BY 
                                                    CASE WHEN TC.Ques_NO IS NULL OR TC.Ques_NO = '' THEN 0 ELSE 1 END,
                                                    TC.Ques_No";
                                    }

                                    // Updated DataTable columns
                                    DataTable questions = new DataTable();
                                    // One row per numbered question; the grid pass below looks up
                                    // each question's size, option count and mark type here.
                                    questions.Columns.Add("Ques. No.", typeof(int));
                                    questions.Columns.Add("Answer", typeof(string));
                                    questions.Columns.Add("OtherDetailsLabel", typeof(string));
                                    questions.Columns.Add("OptionPerQue", typeof(int));
                                    questions.Columns.Add("OptionMarkType", typeof(string));
                                    questions.Columns.Add("BlockId", typeof(string));
                                    questions.Columns.Add("Block", typeof(string));
                                    questions.Columns.Add("Width", typeof(int));
                                    questions.Columns.Add("Height", typeof(int));

                                    // The block size is read once per sheet and passed to both the
                                    // region detection and the result detection calls.
                                    int blockSize = GetExamBlockSizeFromDatabase(examId);

                                    List<QuestionOtherData> questionOtherDataList = new List<QuestionOtherData>();
                                    // The exam and template ids are bound as parameters rather
                                    // than written into the SQL text.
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
                                                    // NULL columns become 0 or an empty string. A
                                                    // QuestionNumber of 0 is what sends a row down the
                                                    // other-details path below.
                                                    QuestionOtherData questionData = new QuestionOtherData
                                                    {
                                                        X = reader.IsDBNull(0) ? 0 : Convert.ToInt32(reader[0]),
                                                        Y = reader.IsDBNull(1) ? 0 : Convert.ToInt32(reader[1]),
                                                        OptionPerQue = reader.IsDBNull(2) ? 0 : Convert.ToInt32(reader[2]),
                                                        Width = reader.IsDBNull(3) ? 0 : Convert.ToInt32(reader[3]),
                                                        Height = reader.IsDBNull(4) ? 0 : Convert.ToInt32(reader[4]),
                                                        Answer = reader.IsDBNull(5) ? "" : reader[5].ToString(),
                                                        QuestionNumber = reader.IsDBNull(6) ? 0 : Convert.ToInt32(reader[6]),
                                                        OtherDetailsLabel = reader.IsDBNull(7) ? "" : reader[7].ToString(),
                                                        OtherDetailsMarkType = reader.IsDBNull(8) ? "" : reader[8].ToString(),
                                                        OptionMarkType = reader.IsDBNull(9) ? "" : reader[9].ToString(),
                                                        BlockId = reader.IsDBNull(10) ? "" : reader[10].ToString(),
                                                        AnswerBlockSize = reader.IsDBNull(11) ? "" : reader[11].ToString()
                                                    };

                                                    questionOtherDataList.Add(questionData);
                                                }
                                            }
                                        }
                                    }

                                    foreach (var question in questionOtherDataList)
                                    {
                                        // Numbered rows are always added to the questions table,
                                        // even when their rectangle has no size and no detection
                                        // runs for them.
                                        if (question.QuestionNumber != 0)
                                        {
                                            questions.Rows.Add(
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
                                            // A region with zero width or height is skipped for
                                            // detection and cropping.
                                            if (question.Width > 0 && question.Height > 0)
                                            {
                                                Rectangle questionRect = new Rectangle(question.X, question.Y, question.Width, question.Height);

                                                // Only the first row read for each BlockId is
                                                // detected and cropped; later questions of the same
                                                // block take their answers from that single crop
                                                // during the grid pass.
                                                if (!mappedImagesResultBlockWise.Any(item => item.BlockId == question.BlockId))
                                                {
                                                    string selectedAnswer = "";
                                                    // Circle and Rounded Rectangle go to the same
                                                    // detection call. Any other mark type shows a
                                                    // warning for that block, but the crop is still
                                                    // stored.
                                                    if (question.OptionMarkType == "Circle")
                                                    {
                                                        selectedAnswer = FindFilledBubblesBlockWise(grayImage, questionRect, question.OptionPerQue, blockSize, examId);
                                                    }
                                                    else if (question.OptionMarkType == "Rounded Rectangle")
                                                    {
                                                        selectedAnswer = FindFilledBubblesBlockWise(grayImage, questionRect, question.OptionPerQue, blockSize, examId);
                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show("Please select a valid option mark type for the questions in this exam.", "Invalid Option Mark Type", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                    }

                                                    try
                                                    {
                                                        // Bitmap.Clone throws OutOfMemoryException when the
                                                        // rectangle lies outside the bitmap. The stored
                                                        // tuple holds the crop, its question number, the
                                                        // BlockId and the exam's Block value.
                                                        Bitmap croppedImage = grayImage.Clone(questionRect, grayImage.PixelFormat);
                                                        mappedImagesResultBlockWise.Add((croppedImage, question.QuestionNumber, question.BlockId, question.AnswerBlockSize));
                                                    }
                                                    catch (OutOfMemoryException)
                                                    {
                                                        MessageBox.Show("The bounding box for the selected template is out of the image size. Please check the template settings.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                        // Ends the whole run, not just this sheet: later
                                                        // sheets are not processed and the progress controls
                                                        // stay visible.
                                                        return;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Unnumbered regions are treated as other-details
                                            // fields.
                                            if (question.Width > 0 && question.Height > 0)
                                            {
                                                Rectangle questionRect = new Rectangle(question.X, question.Y, question.Width, question.Height);
                                                // Out-of-range rectangles are checked up front and
                                                // skipped without a message. Example: in a
                                                // 1200-pixel-wide image, X 1100 with Width 150 gives
                                                // Right 1250, so the region is dropped.
                                                if (questionRect.X >= 0 && questionRect.Y >= 0 &&
                                                    questionRect.Right <= grayImage.Width && questionRect.Bottom <= grayImage.Height)
                                                {
                                                    Bitmap croppedImage = grayImage.Clone(questionRect, grayImage.PixelFormat);
                                                    if (croppedImage != null)
                                                    {
                                                        mappedImages.Add((croppedImage, question.QuestionNumber, question.OtherDetailsLabel));
                                                        if (!string.IsNullOrEmpty(question.OtherDetailsMarkType))
                                                        {
                                                            // Reading the field's content runs only when a mark
                                                            // type is configured for the label; otherwise the
                                                            // crop is just kept for display.
                                                            FetchOtherDetails(question.OtherDetailsLabel, croppedImage, question.OtherDetailsMarkType);
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                    }

                                    // Carries the leftover answers of the current block from its
                                    // first row to the rows that follow it. The key is the first
                                    // question's number.
                                    Dictionary<int, string[]> answerArraysSaved = new Dictionary<int, string[]>();

                                    foreach (DataGridViewRow row in dataGridViewResult.Rows)
                                    {
                                        // The cell is reset before anything is read, so an answer
                                        // from the previous sheet cannot stay in a row that gets
                                        // no answer now.
                                        row.Cells["Answer"].Value = "";
                                        int questionNumber = Convert.ToInt32(row.Cells["Ques. No."].Value);
                                        // Only the first question of a block has a stored crop.
                                        // For every other row, FirstOrDefault returns the default
                                        // tuple, whose Bitmap is null.
                                        var mappedImage = mappedImagesResultBlockWise.FirstOrDefault(x => x.Item2 == questionNumber);

                                        if (answerArraysSaved.Count >= 5)
                                        {
                                            answerArraysSaved.Clear();
                                        }
                                        string selectedAnswer = "";
                                        if (questionNumber != 0)
                                        {
                                            // Every grid question number is expected to exist in
                                            // the questions table; if none matches, indexing
                                            // rows[0] throws and the general handler ends the run.
                                            DataRow[] rows = questions.Select($"[Ques. No.] = {questionNumber}");

                                            int width = Convert.ToInt32(rows[0]["Width"]);
                                            int height = Convert.ToInt32(rows[0]["Height"]);

                                            if (width > 0 && height > 0)
                                            {
                                                // Only a block's first row runs detection, on the
                                                // whole block crop. Clearing the store first drops
                                                // any leftovers from the previous block.
                                                if (mappedImage.Bitmap != null)
                                                {
                                                    answerArraysSaved.Clear();
                                                    int optionPerQue = Convert.ToInt32(rows[0]["OptionPerQue"]);
                                                    string optionMarkType = rows[0]["OptionMarkType"].ToString();
                                                    if (optionMarkType == "Circle")
                                                    {
                                                        selectedAnswer = FindFilledBubblesResultBlockWise(mappedImage.Bitmap, new Rectangle(0, 0, mappedImage.Bitmap.Width, mappedImage.Bitmap.Height), optionPerQue, blockSize, examId);
                                                    }
                                                    else if (optionMarkType == "Rounded Rectangle")
                                                    {
                                                        selectedAnswer = FindFilledBubblesResultBlockWise(mappedImage.Bitmap, new Rectangle(0, 0, mappedImage.Bitmap.Width, mappedImage.Bitmap.Height), optionPerQue, blockSize, examId);
                                                    }
                                                }

                                                string[] answerArray;
                                                if (answerArraysSaved.ContainsKey(questionNumber))
                                                {
                                                    answerArray = answerArraysSaved[questionNumber];
                                                }
                                                else
                                                {
                                                    // The detection result is split on commas; an empty
                                                    // result gives an empty array, so only a block's
                                                    // first row starts with answers of its own.
                                                    answerArray = selectedAnswer != "" ? selectedAnswer.Split(',') : new string[0];
                                                }
                                                string correctAnswer = row.Cells["Answer"].Value?.ToString();
                                                if (!string.IsNullOrEmpty(correctAnswer))
                                                {
                                                    answerArray = answerArray.Where(answer => answer != correctAnswer).ToArray();
                                                }

                                                string modifiedAnswer = string.Join(",", answerArray);

                                                // Example: the block starting at question 1 yields
                                                // "A,B,C,D". Row 1 takes A and stores [B,C,D] under
                                                // key 1. Rows 2, 3 and 4 have no crop and an empty
                                                // array, so they take B, C and D in turn from the
                                                // stored entry.
                                                if (answerArray.Length > 0)
                                                {
                                                    row.Cells["Answer"].Value = answerArray[0];
                                                    answerArray = answerArray.Skip(1).ToArray();
                                                }
                                                else if (answerArraysSaved.Count > 0)
                                                {
                                                    // The stored entry's key is the first question of
                                                    // the current block. Each following row takes the
                                                    // next leftover and shortens the array by one; when
                                                    // it runs out, the row's answer stays empty.
                                                    int firstKey = answerArraysSaved.Keys.FirstOrDefault();
                                                    if (firstKey != 0 && answerArraysSaved[firstKey].Length > 0)
                                                    {
                                                        row.Cells["Answer"].Value = answerArraysSaved[firstKey][0];
                                                        answerArraysSaved[firstKey] = answerArraysSaved[firstKey].Skip(1).ToArray();
                                                    }
                                                    else
                                                    {
                                                        row.Cells["Answer"].Value = "";
                                                    }
                                                }
                                                else
                                                {
                                                    row.Cells["Answer"].Value = "";
                                                }

                                                // The leftover is stored under the block's first
                                                // question number and becomes the source for the
                                                // next rows of the same block.
                                                if (mappedImage.Bitmap != null)
                                                    answerArraysSaved[questionNumber] = answerArray;
                                                // The checkbox is set for every row with a sized
                                                // region, whether or not an answer was found.
                                                chkDetMulAns.Checked = true;
                                            }
                                        }
                                    }

                                    if (mappedImagesResultBlockWise.Count > 0)
                                    {
                                        currentIndex = 0;
                                        // Grouping by BlockId and taking the first entry gives one
                                        // crop per block for the block-wise display, which also
                                        // receives the block size.
                                        var groupedImages = mappedImagesResultBlockWise
                                            .GroupBy(x => x.BlockId)
                                            .Select(g => g.First())
                                            .ToList();
                                        DisplayCroppedImageResultBlockWise(groupedImages, blockSize);
                                        if (mappedImages.Count > 0)
                                        {
                                            // currentIndex was reset to 0 just above, so the first
                                            // other-details crop is the one shown.
                                            DisplayCroppedImage(mappedImages[currentIndex]);
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show("No bounding box is set inside the particular questions for the selected template.", "No Data", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    // Pauses two seconds per sheet while the form stays
                                    // responsive, then advances the bar by one step.
                                    await Task.Delay(2000);
                                    ImageCountableProgressbar.Value++;
                                    if (!ImageCountableProgressbar.IsDisposed)
                                    {
                                        ImageCountableProgressbar.Refresh();
                                        // The count is painted straight onto the bar through
                                        // CreateGraphics after Refresh has cleared the earlier
                                        // text. The text is not kept, so the next repaint of the
                                        // bar removes it.
                                        using (Graphics gr = ImageCountableProgressbar.CreateGraphics())
                                        {
                                            string countText = ImageCountableProgressbar.Value.ToString();
                                            Font font = new Font(SystemFonts.DefaultFont.FontFamily, 12, FontStyle.Bold);
                                            SizeF textSize = gr.MeasureString(countText, font);
                                            // Centres the text. Example: a 200-pixel-wide bar with
                                            // text measuring 16 pixels gives x = 100 - 8 = 92.
                                            float x = (ImageCountableProgressbar.Width / 2) - (textSize.Width / 2);
                                            float y = (ImageCountableProgressbar.Height / 2) - (textSize.Height / 2);
                                            if (!ImageCountableProgressbar.IsDisposed)
                                            {
                                                gr.DrawString(countText, font, Brushes.Black, x, y);
                                            }
                                        }
                                    }
                                    // SaveData marks and contents if exists
                                    if (resultString != "Yes" && resultString != "No" && resultString != "Cancel")
                                    {
                                        // Any value other than Yes, No or Cancel, such as an empty
                                        // string, runs Process and then SaveData. "Yes" runs
                                        // Process and updates the existing records for studentIds,
                                        // and "Cancel" only resets. "No" matches no branch and is
                                        // not reset here, so it stays set for the following
                                        // sheets.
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

                                    // The crops in the lists were cloned into their own bitmaps,
                                    // so disposing the gray sheet image does not affect them.
                                    // LoadBlockData then runs once per sheet.
                                    grayImage.Dispose();
                                    LoadBlockData();
                                }
                                // Reached only when every sheet completes; an early return or
                                // exception skips this message and leaves the progress controls
                                // visible.
                                MessageBox.Show("All images have been processed.", "Processing Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                OMRsheetCountTitle.Visible = false; // Hide the label after processing
                                ImagesCount.Visible = false;
                                ImageCountableProgressbar.Visible = false;
                            }
                            catch (OutOfMemoryException)
                            {
                                // GDI+ reports some out-of-range bitmap operations as
                                // OutOfMemoryException, so this case is shown as a template
                                // rectangle problem. The loop stops at the current sheet.
                                MessageBox.Show("The existing template's bounding box is not set properly; it is outside the image boundaries. Please check the template settings.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            catch (Exception ex)
                            {
                                // Other errors are logged and shown, and processing stops.
                                string methodName = MethodBase.GetCurrentMethod().Name;
                                int lineNumber = GetCurrentLineNumber();
                                LogError("An error occurred" + ex.ToString(), methodName, FormName, lineNumber);
                                MessageBox.Show("An error occurred while detecting the answers. The results were not saved.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            MessageBox.Show("The selected path is invalid.", "Invalid Path", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Please select a file or folder.", "Invalid Path", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    // Only one missing selection is reported per attempt, with the institute
                    // checked before the exam.
                    if (cmbInstitute.SelectedIndex == 0)
                    {
                        MessageBox.Show("Please select an institute before proceeding.", "Select Institute Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show("Please select an exam before proceeding.", "Select Exam Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (OutOfMemoryException)
            {
                // Catches failures outside the inner try, such as during the selection checks,
                // using the same template-bounds message as the inner handler.
                MessageBox.Show("The existing template's bounding box is not set properly; it is outside the image boundaries. Please check the template settings.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                // Unlike the inner handler, this one only logs the error and shows no message to
                // the user.
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError("An error occurred " + ex.ToString(), methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// CheckedChanged fires on both check and uncheck, so the scanner source list is
        /// repopulated whenever the TWAIN option is selected or deselected.
        /// </summary>
        public void rbtnTWain_CheckedChanged(object sender, EventArgs e)
        {
            PopulateSourcesDropdown();
        }


        /// <summary>
        /// Acts only when the option becomes checked. Existing mode selects a stored template from
        /// cmbTemplate, turns the automatic document feeder on, and locks the new-template name,
        /// create button and X/Y fields.
        /// </summary>
        public void RadioButtonExisting_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioButtonExisting.Checked)
            {
                rbtFolder.Visible = true;
                chkGenAnsKey.Visible = true;

                cmbTemplate.Enabled = true;
                txtTamplateName.Enabled = false;

                btnCreateTemplateName.Enabled = false;
                txtX.Enabled = false;
                txtY.Enabled = false;
                chkADF.Checked = true;
                chkADF.Enabled = true;

                label39.Visible = true;
                label32.Visible = false;
                label35.Visible = false;
                label34.Visible = false;
            }
        }

        /// <summary>
        /// New-template mode locks template selection, unlocks the name, create button and X/Y
        /// fields, and forces the scanner source with the automatic document feeder turned off.
        /// </summary>
        public void RadioButtonNew_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioButtonNew.Checked)
            {
                rbtFolder.Visible = false;
                chkGenAnsKey.Visible = false;
                label19.Visible = false;
                label23.Visible = false;
                cmbBooklate1.Visible = false;

                // WIA and TWAIN have their own default X/Y text. If neither driver option is
                // checked, both fields keep whatever they held.
                if (rbtnWIA.Checked)
                {
                    txtX.Text = "220";
                    txtY.Text = "320";
                }

                if (rbtnTWain.Checked)
                {
                    txtX.Text = "110";
                    txtY.Text = "210";
                }
                cmbTemplate.Enabled = false;
                txtTamplateName.Enabled = true;
                btnCreateTemplateName.Enabled = true;
                txtX.Enabled = true;
                txtY.Enabled = true;
                GrpScannerSetting.Visible = true;

                chkADF.Checked = false;
                chkADF.Enabled = false;
                rbtScanner.Checked = true;
                label39.Visible = false;
                label32.Visible = true;
                label35.Visible = true;
                label34.Visible = true;
                // Unchecking Existing raises its CheckedChanged handler, which does nothing when
                // the button is unchecked, so the settings made here are not overwritten.
                RadioButtonExisting.Checked = false;
            }
        }
        #region Check Applied Rights
        /// <summary>
        /// Only shows a warning when the Create right is missing for RightsFormName; nothing is
        /// disabled or returned, so the caller continues either way.
        /// </summary>
        private void CheckAppliedRights()
        {
            bool Add = roleRightManager.CheckRight(RightsFormName, "Create");

            if (!Add)
            {

                MessageBox.Show("You do not have permission to create new entries in the " + RightsFormName + " module.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion
    }
}
