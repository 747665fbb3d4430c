/*
 * Reads marked answers from grayscale OMR sheet images and links the result and answer-key grids
 * to cropped views of the scanned sheet. FindFilledRoundedRectangles cuts a question region into
 * equal-width bubble cells and scores each by mean darkness under a rounded-corner mask. It keeps
 * cells darker than 1.5 times the row mean and turns each kept position into a character from
 * Exam_Master.Answer_In_Word. The grid click handlers find the Template_Child block that holds the
 * clicked question, highlight that block's rows, and crop the question's box from pictureBox1 into
 * the OMRSheetPortionImage panel, with the block or label name in SheetPortionTB. Handlers call
 * DbConnecton and reopen the shared connection field before their own query, because helpers such
 * as DisplayCroppedImageAndBlockName close it when they finish. The Prev and Next buttons move
 * currentBlockIndex through blocks and replay the same selection and display for that block.
 */
#define ESAYLOGBYFILE_PRO
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using AForge.Imaging;
using AForge.Imaging.Filters;
using ZXing;
using System.Management;
using System.IO.Compression;
using Newtonsoft.Json;
using System.Data.SQLite;

namespace CymeVan
{
    public partial class OMR : Form, IMessageFilter
    {
        #region Eonverting Filled area to value

        /// <summary>
        /// Returns the answer characters for one single-row question, darkest bubble first, or a
        /// single space when no bubble stands out. Each cell is cloned from grayImage and scored by
        /// CalculateRondedeRectangleDarkness. A cell is kept when its score beats 1.5 times the
        /// mean of all cells in the row. Each kept position is then mapped to a character by
        /// ConvertBubbleIndexToAnswer, which runs one Exam_Master query per kept bubble.
        /// </summary>
        private string FindFilledRoundedRectangles(Bitmap grayImage, Rectangle questionRect, int numberOfBubbles, int examId)
        {
            int bubbleCount = numberOfBubbles;
            // Integer division gives equal cells and drops any remainder on the right. A
            // 103-pixel-wide rectangle with 4 bubbles gives 25-pixel cells covering offsets 0 to
            // 99, so the last 3 columns are never read. A numberOfBubbles of 0 throws
            // DivideByZeroException here.
            int bubbleWidth = questionRect.Width / bubbleCount;
            // Each cell spans the full height of questionRect, so the rectangle must enclose
            // exactly one row of bubbles.
            int bubbleHeight = questionRect.Height / 1; // Assuming single row bubbles

            // Pairs keep the original left-to-right position as the key, so the descending sort by
            // darkness can reorder them without losing which answer each cell stands for.
            List<KeyValuePair<int, double>> bubbleDarknessLevels = new List<KeyValuePair<int, double>>();

            // Step 1: Calculate darkness level for each bubble
            for (int i = 0; i < bubbleCount; i++)
            {
                // Cell i starts i cell-widths to the right of the question's left edge. With X =
                // 400 and 25-pixel cells, cell 2 covers x 450 to 474.
                int x = questionRect.X + (i * bubbleWidth);
                int y = questionRect.Y;
                Rectangle bubbleRect = new Rectangle(x, y, bubbleWidth, bubbleHeight);
                // Clone needs bubbleRect to lie inside grayImage and throws otherwise, so
                // questionRect has to stay within the image bounds.
                Bitmap bubble = grayImage.Clone(bubbleRect, grayImage.PixelFormat);
                // The 0.1 passed here plays no part in the darkness score; the score comes only
                // from pixel values and the rounded mask.
                double darkness = CalculateRondedeRectangleDarkness(bubble, 0.1); // Dynamic threshold

                // Step 2: Store bubble index and its darkness level
                bubbleDarknessLevels.Add(new KeyValuePair<int, double>(i, darkness));
            }

            // Step 3: Sort bubbles by darkness level in descending order
            bubbleDarknessLevels.Sort((x, y) => y.Value.CompareTo(x.Value));

            // Step 4: Calculate average darkness level
            double averageDarkness = bubbleDarknessLevels.Select(b => b.Value).Sum() / bubbleDarknessLevels.Count;

            // Step 5: Dynamically adjust threshold (1.5 times higher than average)
            double threshold = averageDarkness * 1.5;

            // Step 6: Filter bubbles that have higher darkness than the threshold
            string detectedValues = "";
            // The list is already sorted darkest first, so when two or more bubbles pass, their
            // characters are appended in order of darkness, not in left-to-right order.
            foreach (var bubble in bubbleDarknessLevels)
            {
                // The cut-off is relative to this row's own mean. With four cells scoring 0.1,
                // 0.1, 0.1 and 0.7, the mean is 0.25 and the threshold 0.375, so only the 0.7 cell
                // passes. If all cells score the same value v, none can exceed 1.5v; an all-zero
                // row gives threshold 0, and nothing passes in either case.
                if (bubble.Value > threshold)
                {
                    // A character comes back as a space when Exam_Master has no usable entry at
                    // that position, so a detected bubble can still add a space to the result.
                    detectedValues += ConvertBubbleIndexToAnswer(bubble.Key, examId).ToString();
                }
            }

            // If no bubble is detected, add a space character
            if (string.IsNullOrEmpty(detectedValues))
            {
                // A single space, not an empty string, marks an unanswered question, so callers
                // can tell "no mark" apart from a missing result.
                detectedValues = " ";
            }

            return detectedValues;
        }



        /// <summary>
        /// Scores a cell between 0 (white) and 1 (black) by summing the inverted brightness of
        /// pixels inside a rounded-rectangle mask and dividing by the cell's full area. The
        /// blackThreshold argument does not take part in the calculation.
        /// </summary>
        private double CalculateRondedeRectangleDarkness(Bitmap bubble, double blackThreshold)
            {
                double totalDarkness = 0;
                // The corner radius is a fixed 5 pixels whatever the cell size, so the masked
                // share of a small cell is larger than that of a big one.
                int cornerRadius = 5;

                for (int y = 0; y < bubble.Height; y++)
                    {
                        for (int x = 0; x < bubble.Width; x++)
                            {
                                // GetPixel reads one pixel per call, so the cost grows with cell
                                // area times the number of cells in a row.
                                Color pixel = bubble.GetPixel(x, y);

                                // Ignore corner pixels
                                if (IsWithinRoundedRectangle(x, y, bubble.Width, bubble.Height, cornerRadius))
                                {
                                    // Averages the three inverted channels and scales to 0..1.
                                    // Black (0,0,0) gives 1.0, white gives 0, and gray (51,51,51)
                                    // gives 204/255 = 0.8.
                                    double darkness = ((255 - pixel.R) + (255 - pixel.G) + (255 - pixel.B)) / 3.0 / 255.0;
                                    totalDarkness += darkness;
                                }
                            }
                    }

                // Dividing by the whole area rather than by the masked pixel count makes
                // masked-out pixels count as zero darkness. A 10 by 10 cell where 60 pixels pass
                // the mask, all of them black, scores 0.6.
                return totalDarkness / (bubble.Width * bubble.Height);
            }
        /// <summary>
        /// Returns true for points in the inner rectangle, or in the quarter-disc of a corner
        /// square. Points in the side strips, within cornerRadius of one edge but outside the
        /// corner squares, match no branch and fall through to false.
        /// </summary>
        private bool IsWithinRoundedRectangle(int x, int y, int width, int height, int cornerRadius)
            {
                // Check if the point is within the central rectangle
                int rectX = cornerRadius;
                int rectY = cornerRadius;
                // The bounds are inclusive. With width 20 and radius 5, the inner x range is 5 to
                // 14. When width or height is 10 or less, the inner test can never pass and only
                // corner points can be counted.
                int rectWidth = width - cornerRadius - 1;
                int rectHeight = height - cornerRadius - 1;

                // Fails for any point within cornerRadius of an edge; those points are tested
                // against the corner branches below.
                if (x >= rectX && x <= rectWidth && y >= rectY && y <= rectHeight)
                {
                    return true;
                }

                // Check the four corners
                if (x >= 0 && x < cornerRadius && y >= 0 && y < cornerRadius)
                {
                    // Top-left corner
                    return IsWithinCircle(x, y, cornerRadius, cornerRadius, cornerRadius);
                }
                // Shifts x so the top-right square lines up with a circle centred at (radius,
                // radius). With width 20, x = 17, y = 2: the shifted x is 7, dx 2, dy -3, and 4 +
                // 9 = 13 is no more than 25, so it is inside. x = 19, y = 0 gives 16 + 25 = 41 and
                // is outside.
                if (x >= width - cornerRadius && y >= 0 && y < cornerRadius)
                {
                    // Top-right corner
                    return IsWithinCircle(x - (width - 2 * cornerRadius), y, cornerRadius, cornerRadius, cornerRadius);
                }
                // Shifts y the same way for the bottom row; the top-left case needs no shift, so
                // (0,0) gives 25 + 25 = 50 and is excluded while (2,2) gives 18 and is kept.
                if (x >= 0 && x < cornerRadius && y >= height - cornerRadius)
                {
                    // Bottom-left corner
                    return IsWithinCircle(x, y - (height - 2 * cornerRadius), cornerRadius, cornerRadius, cornerRadius);
                }
                if (x >= width - cornerRadius && y >= height - cornerRadius)
                {
                    // Bottom-right corner
                    return IsWithinCircle(x - (width - 2 * cornerRadius), y - (height - 2 * cornerRadius), cornerRadius, cornerRadius, cornerRadius);
                }

                // Reached by the side-strip points described above, which are therefore left out
                // of the darkness sum.
                return false;
            }
        /// <summary>
        /// Compares squared distances in integers, so no square root is needed; points exactly on
        /// the radius count as inside.
        /// </summary>
        private bool IsWithinCircle(int x, int y, int centerX, int centerY, int radius)
            {
                int dx = x - centerX;
                int dy = y - centerY;
                return (dx * dx + dy * dy) <= (radius * radius);
            }
        /// <summary>
        /// Maps a cell position to a character by reading the exam's comma-separated Answer_In_Word
        /// list. For "A,B,C,D", index 2 gives 'C'. It returns a space when the exam row, the value,
        /// the index or the entry is missing.
        /// </summary>
        private char ConvertBubbleIndexToAnswer(int index, int examId)
        {
            char answer = ' '; // Default value if no answer is found

            // Ensure connection is open
            DbConnecton();
            // DbConnecton is called first, and the connection is opened only if it is not already
            // open, so this also works when a caller left it open.
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            // SQL query to fetch the Answer_In_Word
            string query = "SELECT Answer_In_Word \r\n                     FROM Exam_Master \r\n                     WHERE Eid = @examId";

            // Execute the query and retrieve the Answer_In_Word based on the exam ID
            using (DbCommand command = _dbManager.CreateCommand(query, connection))
            {
                AddParameter(command, "@examId", examId);

                // ExecuteScalar returns the first column of the first row, or null when no
                // Exam_Master row has this Eid.
                object answerInWordResult = command.ExecuteScalar();

                // A NULL column comes back as DBNull.Value rather than null, so both are checked
                // before ToString.
                if (answerInWordResult != null && answerInWordResult != DBNull.Value)
                {
                    // For a stored value of "A, B,C", index 1 splits to " B", trims to "B" and
                    // gives 'B'. Index 3 is out of range and leaves the default space.
                    string answerInWord = answerInWordResult.ToString();

                    // Split the answers by comma and extract the answer
                    string[] answerArray = answerInWord.Split(',');

                    // Ensure that the index is within bounds
                    if (index >= 0 && index < answerArray.Length)
                    {
                        // Only the first character of each trimmed entry is used. An empty entry,
                        // such as the one between two adjacent commas, leaves the default.
                        string entry = answerArray[index].Trim();
                        if (entry.Length > 0) answer = entry[0];
                        //Trim to remove any extra whitespace
                    }
                }
            }

            // The connection is closed on exit, so a caller that was using it must reopen it
            // before its next query.
            if (connection.State != ConnectionState.Closed)
                connection.Close();

            return answer;
        }
        #endregion

        #region Display image
        /// <summary>
        /// Replaces the panel contents with one zoomed PictureBox for the cropped image. The text
        /// box shows Item3 as the label, unless Item3 is the "N.A" marker, in which case it shows
        /// the question number from Item2.
        /// </summary>
        private void DisplayCroppedImage((Bitmap, int, string) croppedImageWithNumber)
        {

            // Clear the panel before displaying a new image
            OMRSheetPortionImage.Controls.Clear();

            // Create a PictureBox
            PictureBox pictureBox = new PictureBox();
            pictureBox.Dock = DockStyle.Fill; // Make the PictureBox fill the panel
            pictureBox.Image = croppedImageWithNumber.Item1; // Set the cropped image
            pictureBox.SizeMode = PictureBoxSizeMode.Zoom; // Set the size mode

            // Add the PictureBox to the panel
            OMRSheetPortionImage.Controls.Add(pictureBox);

            // Display the question number
            if (croppedImageWithNumber.Item3 != "N.A")
            {
                // A null Item3 is not equal to "N.A", so it reaches this branch, and the
                // null-coalescing turns it into an empty text box.
                SheetPortionTB.Text = croppedImageWithNumber.Item3 ?? "";
            }
            else
            {
                SheetPortionTB.Text = $"Question No. : {croppedImageWithNumber.Item2}";
            }
        }
        /// <summary>
        /// Shows the images for one block in the panel. When called from a worker thread, it
        /// re-invokes itself on the UI thread and returns. It stops early if the panel or text box
        /// is being disposed, so a late call after the form closes does nothing.
        /// </summary>
        private void DisplayCroppedImageBlockWise(List<(Bitmap image, int questionNumber, string fileName, string orgPath)> croppedImages, int blockSize)
        {
            // Ensure we're on the UI thread
            if (SheetPortionTB.InvokeRequired)
            {
                // Invoke blocks until the UI-thread call has finished; the return that follows
                // keeps the original thread from touching the controls.
                SheetPortionTB.Invoke(new MethodInvoker(() => DisplayCroppedImageBlockWise(croppedImages, blockSize)));
                return;
            }

            if (OMRSheetPortionImage.IsDisposed || OMRSheetPortionImage.Disposing ||
                SheetPortionTB.IsDisposed || SheetPortionTB.Disposing)
            {
                return;
            }

            // Existing PictureBoxes are removed before the new ones are added, so images from the
            // previous block do not linger.
            OMRSheetPortionImage.Controls.Clear();

            foreach (var item in croppedImages)
            {
                // Double-check disposal state inside loop
                if (OMRSheetPortionImage.IsDisposed || OMRSheetPortionImage.Disposing)
                    return;

                // Every PictureBox uses DockStyle.Fill, so all of them are docked to fill the same
                // panel area.
                PictureBox pictureBox = new PictureBox
                {
                    Dock = DockStyle.Fill,
                    Image = item.image,
                    SizeMode = PictureBoxSizeMode.Zoom
                };

                OMRSheetPortionImage.Controls.Add(pictureBox);
                // The text is assigned, not appended, on each pass, so after the loop it holds
                // only the last item's file name.
                SheetPortionTB.Text = $"{item.fileName}\n";
            }
        }
        #endregion

        #region Get Exam Table data for Block size
        /// <summary>
        /// Reads the Block column for the current exam. The exam id comes from ExamValue when that
        /// is set to something other than empty or "0", and from the cmbExam selection otherwise.
        /// </summary>
        private int GetExamBlockSizeFromDatabase()
        {
            DbConnecton();
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            // 1 is returned when the query yields no row.
            int blockSize = 1; // default fallback

            string query = "SELECT Block FROM Exam_Master WHERE Eid = @examId";

            using (DbCommand command = _dbManager.CreateCommand(query, connection))
            {
                // Example: ExamValue "0" or "" falls back to cmbExam.SelectedValue, while
                // ExamValue "12" is used as is.
                if (!(ExamValue != null && ExamValue != "" && ExamValue != "0"))
                {
                    AddParameter(command, "@examId", cmbExam.SelectedValue);
                }
                else
                {
                    AddParameter(command, "@examId", ExamValue);
                }


                object result = command.ExecuteScalar();
                if (result != null && int.TryParse(result.ToString(), out blockSize))
                {
                    return blockSize;
                }
            }

            connection.Close();
            return blockSize;
        }
        /// <summary>
        /// Same lookup for an explicit exam id. This overload neither opens nor closes the
        /// connection, so it works with whatever state the caller left after DbConnecton.
        /// </summary>
        private int GetExamBlockSizeFromDatabase(int examId)
        {
            DbConnecton(); // your DB connection function
            int blockSize = 1; // default fallback

            string query = "SELECT Block FROM Exam_Master WHERE Eid = @examId";

            using (DbCommand command = _dbManager.CreateCommand(query, connection))
            {
                AddParameter(command, "@examId", examId);

                object result = command.ExecuteScalar();
                if (result != null && int.TryParse(result.ToString(), out blockSize))
                {
                    return blockSize;
                }
            }

            return blockSize;
        }
        #endregion

        /// <summary>
        /// Empties both the image panel and the label text box; used when a selection has no image
        /// to show.
        /// </summary>
        private void ClearDisplayedImage()
        {
            OMRSheetPortionImage.Controls.Clear();
            SheetPortionTB.Clear();
        }

        #region Answerkey Table actions 

        /// <summary>
        /// On a click, selects the clicked row's whole block when the exam's block size is 5, and
        /// otherwise selects only the clicked row. Setting row selection raises SelectionChanged,
        /// which loads the matching images.
        /// </summary>
        private void dataGridViewAnswerKey_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridViewAnswerKey != null)
            {
                if (e.RowIndex >= 0)
                {
                    // The block size is read from the database on every click.
                    int blockSize = GetExamBlockSizeFromDatabase();

                    if (blockSize == 5)
                    {
                        // Rounds down to the block start. Row 7 with block size 5 gives start 5
                        // and nominal end 9; with only 8 rows in the grid, the end is capped at 7.
                        int startIndex = e.RowIndex - (e.RowIndex % blockSize);
                        int endIndex = Math.Min(startIndex + blockSize - 1, dataGridViewAnswerKey.Rows.Count - 1);

                        dataGridViewAnswerKey.ClearSelection();
                        for (int i = startIndex; i <= endIndex; i++)
                        {
                            
                            dataGridViewAnswerKey.Rows[i].Selected = true;
                        }
                    }
                    else
                    {
                        // Here ClearSelection is not called, so whether earlier selections remain
                        // depends on the grid's selection settings.
                        dataGridViewAnswerKey.Rows[e.RowIndex].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the image for the current selection. In block mode (size 5), it uses the question
        /// number of the block's first row to pick every matching item from mappedImagesBlockWise.
        /// Otherwise it uses the selected row's question number to pick one item from
        /// mappedImages1.
        /// </summary>
        private void dataGridViewAnswerKey_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridViewAnswerKey != null)
            {
                // This runs a database query on each selection change, including the changes
                // raised by ClearSelection and by the row selection in the click handlers.
                int blockSize = GetExamBlockSizeFromDatabase();

                if (dataGridViewAnswerKey.SelectedRows.Count > 0)
                {
                    if (blockSize == 5)
                    {
                       
                        // The first entry of SelectedRows decides which block is shown; the
                        // remainder only fixes the start row.
                        int selectedRowIndex = dataGridViewAnswerKey.SelectedRows[0].Index;
                        int startIndex = selectedRowIndex - (selectedRowIndex % blockSize);

                        // The image list is keyed by the question number in the block's first row,
                        // so row 7 in a grid whose row 5 holds question 21 looks up images for
                        // question 21.
                        int selectedQuestionNumber = Convert.ToInt32(dataGridViewAnswerKey.Rows[startIndex].Cells["Question Number"].Value);
                        var filteredImages = mappedImagesBlockWise.Where(x => x.QuestionNumber == selectedQuestionNumber).ToList();

                        if (filteredImages.Count > 0)
                        {
                            DisplayCroppedImageBlockWise(filteredImages, blockSize);
                        }
                        else
                        {
                            ClearDisplayedImage();
                        }
                    }
                    else
                    {
                        int selectedQuestionNumber = Convert.ToInt32(dataGridViewAnswerKey.SelectedRows[0].Cells["Question Number"].Value);
                        var selectedImage = mappedImages1.FirstOrDefault(x => x.QuestionNumber == selectedQuestionNumber);

                        // A null Image means there is nothing to show for this question, so the
                        // panel is cleared instead.
                        if (selectedImage.Image != null)
                        {
                            DisplayCroppedImage1(selectedImage);
                        }
                        else
                        {
                            ClearDisplayedImage();
                        }
                    }
                }
                else
                {
                    ClearDisplayedImage();
                }

                // Outside block mode, the row owning the first selected cell is marked selected,
                // so a single-cell selection turns into a whole-row selection.
                if (blockSize != 5)
                {
                    if (dataGridViewAnswerKey.SelectedCells.Count > 0)
                    {
                        int rowIndex = dataGridViewAnswerKey.SelectedCells[0].RowIndex;
                        dataGridViewAnswerKey.Rows[rowIndex].Selected = true;
                    }
                }
            }
        }

        #endregion

        #region Result table action

        /// <summary>
        /// On a result-grid click, shows the cropped box for the clicked question and then
        /// highlights the rows of the template block that contains it.
        /// </summary>
        private void dataGridViewResult_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.RowIndex >= 0) && (e.ColumnIndex >= 0))
            {
                // Get the QuesNo from the selected cell
                int quesNo = Convert.ToInt32(dataGridViewResult.Rows[e.RowIndex].Cells["Ques. No."].Value);

                // Retrieve the template ID
                int templateId;
               
                // The template id comes from TempValue when it is set to something other than
                // empty or "0", and from cmbTemplate otherwise; the same rule is used in the other
                // click handlers.
                if (!(TempValue != null && TempValue != "0" && TempValue != ""))
                {
                    templateId = Convert.ToInt32(cmbTemplate.SelectedValue);
                }
                else
                {
                    templateId = Convert.ToInt32(TempValue);
                }
                // Call the method to display the cropped image with the template ID and QuesNo
                DisplayCroppedImageAndBlockName(templateId, quesNo);

                // Call the method to select rows in the DataGridView based on the template ID and block ID
                DbConnecton();
                // DisplayCroppedImageAndBlockName closes the connection before returning, so it
                // has to be opened again for this query.
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                // The inner select finds the block holding the question. The outer select counts
                // that block's rows, so BlockSize is the block's question count. Grouping gives
                // one row per matching block, and only the first is read.
                string query = @"
                SELECT BlockId, COUNT(*) AS BlockSize
                            FROM Template_Child
                            WHERE Temp_Id = @templateId AND BlockId IN (
                                SELECT BlockId
                                FROM Template_Child
                                WHERE Temp_Id = @templateId AND Ques_NO = @quesNo
                            )
                            GROUP BY BlockId";
                using (DbCommand command = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(command, "@templateId", templateId);
                    AddParameter(command, "@quesNo", quesNo);
                    using (DbDataReader reader = _dbManager.CreateDataReader(command))
                    {
                        // With no matching template row, nothing is selected and the grid keeps
                        // its cleared or previous selection.
                        if (reader.Read())
                        {
                            // Fetch the BlockId and BlockSize
                            string blockId = reader.GetString(reader.GetOrdinal("BlockId"));
                            // The count is passed on as the row limit, so the follow-up selection
                            // covers the whole block.
                            int blockSize = reader.GetInt32(reader.GetOrdinal("BlockSize"));

                            // Ensure the reader is closed before executing another query
                            reader.Close();

                            // Select rows based on the BlockId and BlockSize
                            SelectRowsInDataGridViewResult(dataGridViewResult, templateId, blockId, blockSize);
                        }

                        // Ensure the reader is closed after reading
                        reader.Close();
                    }
                }
            }

            // This close also runs for header clicks, where no query was made.
            if (connection.State != ConnectionState.Closed)
                connection.Close();
        }

        /// <summary>
        /// Selection changes on the result grid need no extra handling; highlighting is driven by
        /// the cell click.
        /// </summary>
        private void dataGridViewResult_SelectionChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region ShowAnswer table action

        /// <summary>
        /// Same flow as the result-grid click, but for the answer-key display. It reads the
        /// "Question Number" column and highlights the block through
        /// SelectRowsInDataGridViewAnswerKey.
        /// </summary>
        private void ShowAnswerKeyGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.RowIndex >= 0) && (e.ColumnIndex >= 0))
            {
                int quesNo = Convert.ToInt32(ShowAnswerKeyGrid.Rows[e.RowIndex].Cells["Question Number"].Value);

                // Retrieve the template ID
                int templateId;
                if (!(TempValue != null && TempValue != "0" && TempValue != ""))
                {
                    templateId = Convert.ToInt32(cmbTemplate.SelectedValue);
                }
                else
                {
                    templateId = Convert.ToInt32(TempValue);
                }

                DisplayCroppedImageAndBlockName(templateId, quesNo);

                DbConnecton();
                // Reopened for the same reason as in the result-grid handler: the display call
                // just closed the connection.
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                string query = @"
                SELECT BlockId, COUNT(*) AS BlockSize
                FROM Template_Child
                WHERE Temp_Id = @templateId AND BlockId IN (
                    SELECT BlockId
                    FROM Template_Child
                    WHERE Temp_Id = @templateId AND Ques_NO = @quesNo
                )
                GROUP BY BlockId";
                using (DbCommand command = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(command, "@templateId", templateId);
                    AddParameter(command, "@quesNo", quesNo);
                    using (DbDataReader reader = _dbManager.CreateDataReader(command))
                    {
                        if (reader.Read())
                        {
                            // Fetch the BlockId and BlockSize
                            string blockId = reader.GetString(reader.GetOrdinal("BlockId"));
                            // COUNT(*) is the block's row count and is used as the limit for the
                            // row selection.
                            int blockSize = reader.GetInt32(reader.GetOrdinal("BlockSize"));

                            // Ensure the reader is closed before executing another query
                            reader.Close();

                            // Select rows based on the BlockId and BlockSize
                            SelectRowsInDataGridViewAnswerKey(ShowAnswerKeyGrid, templateId, blockId, blockSize);
                        }

                        // Ensure the reader is closed after reading
                        reader.Close();
                    }
                }
            }

            if (connection.State != ConnectionState.Closed)
                connection.Close();
        }
        /// <summary>
        /// Clears the selection, then selects the grid rows whose "Question Number" equals one of
        /// the block's first blockSize question numbers in ascending order. It closes the shared
        /// connection when done.
        /// </summary>
        private void SelectRowsInDataGridViewAnswerKey(DataGridView dataGridView, int templateId, string blockId, int blockSize)
        {
            dataGridView.ClearSelection();
            DbConnecton();
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            // ROW_NUMBER over Ques_NO keeps the lowest blockSize question numbers of the block. A
            // block holding questions 11 to 15 with blockSize 5 returns 11 through 15; with
            // blockSize 3 it returns 11, 12 and 13.
            string query = @"
                SELECT Ques_NO
                FROM (
                    SELECT Ques_NO, ROW_NUMBER() OVER (ORDER BY Ques_NO) AS RowNum
                    FROM Template_Child 
                    WHERE Temp_Id = @templateId AND BlockId = @blockId
                ) AS SubQuery
                WHERE RowNum <= @blockSize";

            using (DbCommand command = _dbManager.CreateCommand(query, connection))
            {
                AddParameter(command, "@templateId", templateId);
                AddParameter(command, "@blockId", blockId);
                AddParameter(command, "@blockSize", blockSize);

                using (DbDataReader reader = _dbManager.CreateDataReader(command))
                {
                    while (reader.Read())
                    {
                        int quesNO = reader.GetInt32(reader.GetOrdinal("Ques_NO"));
                        // Each returned question triggers a linear scan of the grid that stops at
                        // the first matching row, so duplicate question numbers in the grid select
                        // only the earliest row.
                        foreach (DataGridViewRow row in dataGridView.Rows)
                        {
                            // Convert.ToInt32 turns a null cell value into 0, so an empty cell
                            // matches only question number 0.
                            if (Convert.ToInt32(row.Cells["Question Number"].Value) == quesNO)
                            {
                                row.Selected = true;
                                break;
                            }
                        }
                    }

                    // Ensure the reader is closed after reading
                    reader.Close();
                }
            }

            if (connection.State != ConnectionState.Closed)
                connection.Close();
        }
        #endregion

        #region Show ScanSheet Action

        /// <summary>
        /// Same flow as the result-grid click for the live scan grid dgv, which identifies
        /// questions by its "QuesNo" column.
        /// </summary>
        private void dgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.RowIndex >= 0) && (e.ColumnIndex >= 0))
            {
                // Get the QuesNo from the selected cell
                int quesNo = Convert.ToInt32(dgv.Rows[e.RowIndex].Cells["QuesNo"].Value);

                // Retrieve the template ID
                int templateId;
                if (!(TempValue != null && TempValue != "0" && TempValue != ""))
                {
                    templateId = Convert.ToInt32(cmbTemplate.SelectedValue);
                }
                else
                {
                    templateId = Convert.ToInt32(TempValue);
                }

                // Call the method to display the cropped image with the template ID and QuesNo
                DisplayCroppedImageAndBlockName(templateId, quesNo);

                // Call the method to select rows in the DataGridView based on the template ID and block ID
                DbConnecton();
                // Reopened because the display call that comes before it closes the connection.
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                string query = @"
                SELECT BlockId, COUNT(*) AS BlockSize
                FROM Template_Child
                WHERE Temp_Id = @templateId AND BlockId IN (
                    SELECT BlockId
                    FROM Template_Child
                    WHERE Temp_Id = @templateId AND Ques_NO = @quesNo
                )
                GROUP BY BlockId";
                using (DbCommand command = _dbManager.CreateCommand(query,connection))
                {
                    AddParameter(command,"@templateId",templateId);
                    AddParameter(command, "@quesNo", quesNo);
                    using (DbDataReader reader = _dbManager.CreateDataReader(command))
                    {
                        if (reader.Read())
                        {
                            // Fetch the BlockId and BlockSize
                            string blockId = reader.GetString(reader.GetOrdinal("BlockId"));
                            // The block id and its row count are passed to
                            // SelectRowsInDataGridViewResult, which handles dgv's column name.
                            int blockSize = reader.GetInt32(reader.GetOrdinal("BlockSize"));

                            // Ensure the reader is closed before executing another query
                            reader.Close();

                            // Select rows based on the BlockId and BlockSize
                            SelectRowsInDataGridViewResult(dgv, templateId, blockId, blockSize);
                        }

                        // Ensure the reader is closed after reading
                        reader.Close();
                    }
                }
            }

            if (connection.State != ConnectionState.Closed)
                connection.Close();
        }
        /// <summary>
        /// Highlights a block's rows in either the result grid or dgv. It matches on the "Ques.
        /// No." column or the "QuesNo" column, whichever exists, and skips rows whose cell is null.
        /// </summary>
        private void SelectRowsInDataGridViewResult(DataGridView dataGridView, int templateId, string blockId, int blockSize)
        {
            // Clear any previous selections
            dataGridView.ClearSelection();

            DbConnecton();
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            // Same first-blockSize-by-question-number query as the answer-key version, so both
            // grids get identical block membership.
            string query = @"
                SELECT Ques_NO
                FROM (
                    SELECT Ques_NO, ROW_NUMBER() OVER (ORDER BY Ques_NO) AS RowNum
                    FROM Template_Child 
                    WHERE Temp_Id = @templateId AND BlockId = @blockId
                ) AS SubQuery
                WHERE RowNum <= @blockSize";

            using (DbCommand command = _dbManager.CreateCommand(query, connection))
            {
                AddParameter(command, "@templateId", templateId);
                AddParameter(command, "@blockId", blockId);
                AddParameter(command, "@blockSize", blockSize);

                using (DbDataReader reader = _dbManager.CreateDataReader(command))
                {
                    while (reader.Read())
                    {
                        int quesNO = reader.GetInt32(reader.GetOrdinal("Ques_NO"));
                        foreach (DataGridViewRow row in dataGridView.Rows)
                        {
                            // The Columns.Contains check comes before the cell lookup, so a grid
                            // lacking this column moves on to the other name instead of failing on
                            // it.
                            if (dataGridView.Columns.Contains("Ques. No.") && row.Cells["Ques. No."].Value != null && Convert.ToInt32(row.Cells["Ques. No."].Value) == quesNO)
                            {
                                row.Selected = true;
                                break;
                            }

                            // Reached only when the first column test did not match, giving dgv
                            // its own column name.
                            if (dataGridView.Columns.Contains("QuesNo") && row.Cells["QuesNo"].Value != null && Convert.ToInt32(row.Cells["QuesNo"].Value) == quesNO)
                            {
                                row.Selected = true;
                                break;
                            }
                        }
                    }

                    // Ensure the reader is closed after reading
                    reader.Close();
                }
            }

            // Close the connection
            if (connection.State != ConnectionState.Closed)
                connection.Close();
        }

        #endregion

        /// <summary>
        /// Looks up the question's box in Template_Child, crops it from the image in pictureBox1,
        /// converts it to grayscale and shows it in the panel with the block id as the label. The
        /// connection is closed before returning, which is why callers reopen it afterwards.
        /// </summary>
        private void DisplayCroppedImageAndBlockName(int templateId, int quesNo)
        {
            DbConnecton();
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            // SQL query to fetch bounding box coordinates and dimensions based on template ID and question number
            string query = @"
        SELECT X, Y, Height, Width, BlockId 
        FROM Template_Child 
        WHERE Temp_Id = @templateId AND Ques_NO = @quesNo";

            using (DbCommand command =_dbManager.CreateCommand(query, connection))
            {
                AddParameter(command, "@templateId", templateId);
                AddParameter(command, "@quesNo", quesNo);
                using (DbDataReader reader = _dbManager.CreateDataReader(command))
                {
                    

                    // Only the first matching row is used; when none exists, the method does
                    // nothing and the panel keeps its current contents.
                    if (reader.Read())
                    {
                        // Check if the columns are not DBNull
                        if (!reader.IsDBNull(reader.GetOrdinal("X")) &&
                            !reader.IsDBNull(reader.GetOrdinal("Y")) &&
                            !reader.IsDBNull(reader.GetOrdinal("Height")) &&
                            !reader.IsDBNull(reader.GetOrdinal("Width")))
                        {
                         

                            // Fetch the bounding box coordinates and dimensions
                            int left = reader.GetInt32(reader.GetOrdinal("X"));
                            int top = reader.GetInt32(reader.GetOrdinal("Y"));
                            int height = reader.GetInt32(reader.GetOrdinal("Height"));
                            int width = reader.GetInt32(reader.GetOrdinal("Width"));
                            // BlockId is read as a string after the coordinate checks, so the
                            // column has to hold text for any question with a box.
                            string blockId = reader.GetString(reader.GetOrdinal("BlockId"));
                            // Check if the PictureBox1 contains an image
                            if (pictureBox1.Image != null)
                            {
                                // Crop the image based on the bounding box coordinates and dimensions
                                Bitmap sourceImage = new Bitmap(pictureBox1.Image);

                                // The rectangle uses template coordinates directly, so they have
                                // to be in the pixel space of the image loaded in pictureBox1.
                                Rectangle section = new Rectangle(left, top, width, height);
                                Bitmap croppedImage = CropImage(sourceImage, section);

                                // Apply grayscale filter to the cropped image
                                Grayscale grayscaleFilter = new Grayscale(0.2125, 0.7154, 0.0721);
                                // The three weights are the red, green and blue coefficients of
                                // the BT.709 luma formula. The filter turns the 32-bit crop into
                                // an 8-bit grayscale bitmap.
                                Bitmap grayscaleImage = grayscaleFilter.Apply(croppedImage);

                                // Display the cropped and grayscale image in OMRSheetPortionImage
                                PictureBox pictureBoxOMR = new PictureBox
                                {
                                    Image = grayscaleImage,
                                    SizeMode = PictureBoxSizeMode.Zoom,
                                    Size = OMRSheetPortionImage.ClientSize
                                };
                                // The previous view is removed before the new PictureBox is added,
                                // so only one crop is shown at a time.
                                OMRSheetPortionImage.Controls.Clear();
                                OMRSheetPortionImage.Controls.Add(pictureBoxOMR);

                                // Update the block name in TextBox
                                SheetPortionTB.Text = blockId;
                            }
                            else
                            {
                                // The row exists and has a box, but no sheet image is loaded.
                                MessageBox.Show("No image found in the Scanned Screen.", "Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                        {
                            // A template row with NULL in any of X, Y, Height or Width counts as a
                            // question without a bounding box.
                            MessageBox.Show("The selected question number does not have a bounding box set for the selected template.", "Bounding Box Not Set", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }

                    // Ensure the reader is closed after reading
                    reader.Close();
                }

                if (connection.State != ConnectionState.Closed)
                    connection.Close();
            }

        }
        /// <summary>
        /// Copies the pixels under section into a new bitmap of the same size, drawn at the origin.
        /// Parts of section that fall outside source stay transparent.
        /// </summary>
        private Bitmap CropImage(Bitmap source, Rectangle section)
        {
            // A Bitmap built from width and height alone is 32-bit ARGB and starts fully
            // transparent; the grayscale filter then accepts it as a colour image.
            var cropped = new Bitmap(section.Width, section.Height);
            using (var g = Graphics.FromImage(cropped))
            {
                g.DrawImage(source, 0, 0, section, GraphicsUnit.Pixel);
            }
            return cropped;
        }

        /// <summary>
        /// Moves to the previous block and shows it. Nothing happens when blocks is null or when
        /// the first block is already shown.
        /// </summary>
        private void PrevButton_Click(object sender, EventArgs e)
        {
            if (blocks == null) return;
            if (currentBlockIndex > 0)
            {
                currentBlockIndex--;
                DisplayBlockData(blocks[currentBlockIndex]);
            }
        }

        /// <summary>
        /// Moves to the next block and shows it, stopping at the last index, blocks.Count - 1.
        /// </summary>
        private void NextButton_Click(object sender, EventArgs e)
        {
            if (blocks == null) return;
            if (currentBlockIndex < blocks.Count - 1)
            {
                currentBlockIndex++;
                DisplayBlockData(blocks[currentBlockIndex]);
            }
        }

        /// <summary>
        /// Replays a block's selection and crop. Blocks with a BlockId highlight rows in the grid
        /// chosen by GenerateAnsValue001 and the scanner option; blocks without one show the crop
        /// for LabelName instead.
        /// </summary>
        private void DisplayBlockData(BlockData blockData)
        {
            // This return comes before the label branch, so a block with no QuesNO shows nothing
            // even when it has a LabelName.
            if (blockData.QuesNO == null)
            {
                return;
            }

            // The template id comes from cmbTemplate alone here, not from TempValue as in the
            // click handlers.
            int templateNo = Convert.ToInt32(cmbTemplate.SelectedValue);
            string blockId = blockData.BlockId;
            int blockSize = blockData.BlockSize;
            int quesNo = blockData.QuesNO.Value;

            if (!string.IsNullOrEmpty(blockId))
            {
                
                // GenerateAnsValue001 is compared as the text "True" or "False". Any other value,
                // or "False" without the scanner option checked, falls through to the result grid.
                if (GenerateAnsValue001 == "True")
                {
                    SelectRowsInDataGridViewAnswerKey(ShowAnswerKeyGrid, templateNo, blockId, blockSize);
                    // The crop is shown only when at least one row of the block was found in the
                    // grid.
                    if (ShowAnswerKeyGrid.SelectedRows.Count > 0)
                    {
                        DisplayCroppedImageAndBlockName(templateNo, quesNo);
                    }
                }
               
                else if (GenerateAnsValue001 == "False" && rbtScanner.Checked)

                {
                    SelectRowsInDataGridViewResult(dgv, templateNo, blockId, blockSize);
                    if (dgv.SelectedRows.Count > 0)
                    {
                        DisplayCroppedImageAndBlockName(templateNo, quesNo);
                    }
                }
                else
                {
                    SelectRowsInDataGridViewResult(dataGridViewResult, templateNo, blockId, blockSize);
                    if (dataGridViewResult.SelectedRows.Count > 0)
                    {
                        DisplayCroppedImageAndBlockName(templateNo, quesNo);
                    }
                }
            }
            else
            {
                // An empty or null BlockId marks a labelled region rather than a question block.
                ShowImageForLabel(blockData.LabelName);
            }
        }

        /// <summary>
        /// Crops and shows the box whose Other_Details_Label equals labelName in the template
        /// chosen in cmbTemplate, with the label name as the caption.
        /// </summary>
        private void ShowImageForLabel(string labelName)
        {
            DbConnecton();
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            // SQL query to fetch bounding box coordinates and dimensions based on template ID and label name
            string query = @"
        SELECT X, Y, Height, Width
        FROM Template_Child 
        WHERE Temp_Id = @templateId AND Other_Details_Label = @labelName";

            using (DbCommand command = _dbManager.CreateCommand(query, connection))
            {
                AddParameter(command, "@templateId", Convert.ToInt32(cmbTemplate.SelectedValue));
                AddParameter(command, "@labelName", labelName);
                using (DbDataReader reader = _dbManager.CreateDataReader(command))
                {
                    // When no row matches, or a coordinate is NULL, or no image is loaded, nothing
                    // is shown and no message appears, unlike the question-box display.
                    if (reader.Read())
                    {
                        // Check if the columns are not DBNull
                        if (!reader.IsDBNull(reader.GetOrdinal("X")) &&
                            !reader.IsDBNull(reader.GetOrdinal("Y")) &&
                            !reader.IsDBNull(reader.GetOrdinal("Height")) &&
                            !reader.IsDBNull(reader.GetOrdinal("Width")))
                        {
                            // Fetch the bounding box coordinates and dimensions
                            int left = reader.GetInt32(reader.GetOrdinal("X"));
                            int top = reader.GetInt32(reader.GetOrdinal("Y"));
                            int height = reader.GetInt32(reader.GetOrdinal("Height"));
                            int width = reader.GetInt32(reader.GetOrdinal("Width"));

                            // Check if the pictureBox1 contains an image
                            if (pictureBox1.Image != null)
                            {
                                // Crop the image based on the bounding box coordinates and dimensions
                                Bitmap sourceImage = new Bitmap(pictureBox1.Image);
                                Rectangle section = new Rectangle(left, top, width, height);
                                Bitmap croppedImage = CropImage(sourceImage, section);

                                // Apply grayscale filter to the cropped image
                                Grayscale grayscaleFilter = new Grayscale(0.2125, 0.7154, 0.0721);
                                Bitmap grayscaleImage = grayscaleFilter.Apply(croppedImage);

                                // Display the cropped and grayscale image in OMRSheetPortionImage
                                PictureBox pictureBoxOMR = new PictureBox
                                {
                                    Image = grayscaleImage,
                                    SizeMode = PictureBoxSizeMode.Zoom,
                                    Size = OMRSheetPortionImage.ClientSize
                                };
                                // The old view is replaced, so only this label's crop remains in
                                // the panel.
                                OMRSheetPortionImage.Controls.Clear();
                                OMRSheetPortionImage.Controls.Add(pictureBoxOMR);

                                // Update the block name in TextBox
                                SheetPortionTB.Text = $"{labelName}" + Environment.NewLine;
                            } 
                        }
                    }

                    // Ensure the reader is closed after reading
                    reader.Close();
                }
            }

            if (connection.State != ConnectionState.Closed)
                connection.Close();
        }
    }
    }
