/*
 * Turns an exam's answer key into stored answer rows and processes scanned OMR sheet images for
 * the form. One method maps an option index to the first character of that option in the exam's
 * comma-separated Answer_In_Word list. Another turns each answer-key grid row into a
 * comma-separated 0/1 string over the same options, updates matching Generate_Exam rows, then
 * prompts the user and routes to the exam form or resets the scan selector. The scan handler walks
 * tw.pics and moves each saved temp image into Scan_Images/Original_Image. It optionally crops,
 * color-drops and deskews the image into Proceed_Image, then hands it to either the
 * existing-template path or the template-creation path, using pixel-scanning helpers to find the
 * sheet bounds.
 */
using AForge.Imaging.Filters;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CymeVan
{
    public partial class OMR : Form
    {
        /// <summary>
        /// Returns the first character of the option at position index in the exam's Answer_In_Word
        /// list, or a space when the exam has no value, the index is out of range, or the option is
        /// blank. For example, with "A, B, C, D", index 2 gives 'C' and index 4 gives ' '. The
        /// connection is opened here if needed and closed before returning.
        /// </summary>
        private char ConvertBubbleIndexToAnswerBlockwise(int index, int examId)
        {
            char ansChar = ' ';
            // BlockSize must be nonzero whenever the exam row has a value, because the row
            // computation divides by it.
            int BlockSize = GetExamBlockSizeFromDatabase();
            DbConnecton();
            // Opening only when not already open avoids the exception ADO.NET throws on opening an
            // open connection.
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            string query = "SELECT Answer_In_Word FROM Exam_Master WHERE Eid = @examId";
            using (var cmd = _dbManager.CreateCommand(query, connection))
            {
                AddParameter(cmd, "@examId", examId);
                var result = cmd.ExecuteScalar();

                // ExecuteScalar gives null when no exam row matches and DBNull when the column is
                // null; both cases return the default space.
                if (result != null && result != DBNull.Value)
                {
                    // Split by comma to get valid answer options
                    string[] answerOptions = result.ToString().Split(',');

                    // Calculate row & col from linear index
                    int row = index / BlockSize;  // 0-based row (question in block)
                    // The caller passes a column index, which is used directly as the option
                    // index. Row is computed but not used in the lookup.
                    int col = index;  // 0-based col (option index)

                    // Make sure col is within answerOptions length
                    if (col >= 0 && col < answerOptions.Length)
                    {
                        // Only the first character of the trimmed option is kept, so two options
                        // that start with the same letter map to the same char. An option that is
                        // empty after trimming leaves the default.
                        string option = answerOptions[col].Trim();
                        if (option.Length > 0) ansChar = option[0]; // First char only
                    }
                }
            }
            if (connection.State != ConnectionState.Closed)
            {
                connection.Close();
            }
            return ansChar;
        }

        /// <summary>
        /// Builds one flag string per non-new grid row, with one flag per Answer_In_Word option,
        /// and writes it only to Generate_Exam rows that already exist for the same question, exam
        /// and booklet with DeleteStatus 0. Grid rows with no such match are not written. Afterward
        /// it shows the multi-attempt and blank-question messages, and the user's answer decides
        /// whether the exam form opens.
        /// </summary>
        private void InsertDataInGenerateExam()
        {
            DbConnecton();
            string examQuery = @"SELECT Answer_In_Word 
                                FROM Exam_Master 
                                WHERE Eid = @examId";

            using (var cmdExam = _dbManager.CreateCommand(examQuery, connection))
            {
                // The exam id is ExamValue unless it is empty or "0", in which case the combo's
                // selected value is used. The same rule is repeated in every query so all of them
                // target one exam.
                AddParameter(cmdExam, "@examId", !string.IsNullOrEmpty(ExamValue) && ExamValue != "0" ? ExamValue : cmbExam.SelectedValue);

                string answerInWord = cmdExam.ExecuteScalar()?.ToString();
                // When the exam row is missing, nothing below runs: no rows are updated and no
                // messages are shown.
                if (answerInWord != null)
                {
                    // Valid answer words list (same as from DB)
                    string[] validWords = answerInWord.Split(',');

                    foreach (DataGridViewRow row in dataGridViewAnswerKey.Rows)
                    {
                        if (!row.IsNewRow)
                        {
                            // A null cell becomes an empty string, which produces a string of all
                            // zeros.
                            string ansvalue = row.Cells["Answer Key"].Value?.ToString() ?? string.Empty;
                            string binaryAnswer = "";

                            for (int k = 0; k < validWords.Length; k++)
                            {
                                string validWord = validWords[k].Trim();
                                // Only the option's first character is searched for in the key
                                // text, and char matching is case-sensitive. A blank option still
                                // adds a 0, so flag positions stay aligned with option positions.
                                // Example: options "A,B,C,D" and key "AC" give "1,0,1,0".
                                bool isSelected = validWord.Length > 0 && ansvalue.Contains(validWord[0]);

                                binaryAnswer += isSelected ? "1" : "0";

                                // Commas go only between flags, so there is no trailing comma.
                                if (k < validWords.Length - 1)
                                {
                                    binaryAnswer += ",";
                                }
                            }

                            // The existence check uses the same three keys as the update, so an
                            // update is only attempted for a live row.
                            string checkQuery = @"SELECT COUNT(*) 
                                          FROM Generate_Exam 
                                          WHERE QueNo = @QueNo
                                            AND ExamId = @ExId
                                            AND Booklate = @Booklate
                                            AND DeleteStatus = 0";

                            using (var cmdCheck = _dbManager.CreateCommand(checkQuery, connection))
                            {
                                AddParameter(cmdCheck, "@QueNo", row.Cells["Question Number"].Value ?? DBNull.Value);
                                AddParameter(cmdCheck, "@ExId", !string.IsNullOrEmpty(ExamValue) && ExamValue != "0" ? ExamValue : cmbExam.SelectedValue);
                                AddParameter(cmdCheck, "@Booklate", BooklateText);

                                int count = Convert.ToInt32(cmdCheck.ExecuteScalar());

                                if (count > 0)
                                {
                                    string updateQuery = @"UPDATE Generate_Exam 
                                                            SET 
                                                            Answer = @Ans, 
                                                            UpdatedBy = @Uby, 
                                                            UpdatedDate = @Updated,
                                                            Updated_IP_Last = @Updated_IP_Last
                                                            WHERE QueNo = @QueNo
                                                            AND ExamId = @ExId
                                                            AND Booklate = @Booklate
                                                            AND DeleteStatus = 0";

                                    using (var cmdUpdate = _dbManager.CreateCommand(updateQuery, connection))
                                    {
                                        AddParameter(cmdUpdate, "@QueNo", row.Cells["Question Number"].Value ?? DBNull.Value);
                                        AddParameter(cmdUpdate, "@Ans", binaryAnswer);
                                        AddParameter(cmdUpdate, "@ExId", !string.IsNullOrEmpty(ExamValue) && ExamValue != "0" ? ExamValue : cmbExam.SelectedValue);
                                        AddParameter(cmdUpdate, "@Booklate", BooklateText);
                                        AddParameter(cmdUpdate, "@Uby", LogUserId);
                                        AddParameter(cmdUpdate, "@Updated", date);
                                        AddParameter(cmdUpdate, "@Updated_IP_Last", ipAddress);

                                        cmdUpdate.ExecuteNonQuery();
                                    }
                                }
                            }
                        }
                    }

                    // questionAnswerLog is a form field that is cleared after the message is
                    // shown, so the next run does not repeat old entries.
                    if (!string.IsNullOrEmpty(questionAnswerLog))
                    {
                        string message = $"The following questions have answers set for multi-attempt, but multi-attempt processing is not enabled for this exam:\n\n" +
                                         $"{questionAnswerLog}\n" +
                                         $"Please enable multi-attempt processing in the Exam Master.";
                        MessageBox.Show(message, "Multi-Attempt Answer Key Not Set",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        questionAnswerLog = "";
                    }

                    // result1 stays None when there are no blank questions, which sends control to
                    // the success branch below.
                    DialogResult result1 = DialogResult.None;

                    if (!string.IsNullOrEmpty(blankQuestions))
                    {
                        string message = $"The following questions do not have answers set:\n\n" +
                                         $"Questions: {blankQuestions}\n\n" +
                                         $"Would you like to set the answers manually?";

                        result1 = MessageBox.Show(
                            message,
                            "Manually Set Answer",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Asterisk
                        );
                    }

                    // On Yes, the activity is logged and this form closes. NewExam then opens in
                    // the MDI parent, or otherwise in the open form named MainForm.
                    if (result1 == DialogResult.Yes)
                    {
                        _activityLogger.LogActivity("Update", "Generate Answer Key", LogUserId);
                        blankQuestions = "";
                        Close();
                        var parent = this.MdiParent as MainForm;
                        if (parent != null)
                        {
                            parent.OpenForm(new NewExam());
                        }
                        else
                        {
                            var mainForm = (MainForm)Application.OpenForms["MainForm"];
                            if (mainForm != null)
                            {
                                mainForm.OpenForm(new NewExam());
                            }
                        }
                    }
                    else
                    {
                        // blankQuestions is cleared in both branches so the next generation starts
                        // with an empty list.
                        blankQuestions = "";
                        var result = MessageBox.Show("The answer key has been set for this exam.",
                                "Generation Successful", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // The activity is logged only when the message box returns OK.
                        if (result == DialogResult.OK)
                        {
                            _activityLogger.LogActivity("Update", "Generate Answer Key", LogUserId);
                        }
                        cmbScanName.SelectedIndex = 0;
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Handles every image in tw.pics. An image is only processed if, after
        /// PicForm.imageinformation runs, temp_Image holds ScanPass{n}_Pic{n}.jpg with a 1-based n;
        /// otherwise that image is skipped. Processed images end in pictureBox1, imagePath and
        /// possibly tempImage. After the loop, tempImage decides what is shown and which result
        /// view runs.
        /// </summary>
        private void Tw_TransferReady(IntPtr hBitmap)
        {
            string executablePath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string tempFolderPath = Path.Combine(executablePath, "temp_Image");

            if (!Directory.Exists(tempFolderPath))
            {
                Directory.CreateDirectory(tempFolderPath);
            }

            for (int i = 0; i < tw.pics.Count; i++)
            {
                // Clear previous sheet layout visuals
                OMRSheetPortionImage.Controls.Clear();
                SheetPortionTB.Clear();
                mappedImages.Clear();
                mappedImagesResultBlockWise.Clear();
                mappedImages1.Clear();
                mappedImagesBlockWise.Clear();
                // tempImage is not disposed here because it is shown again after the loop.
                if (pictureBox1.Image != tempImage)
                {
                    pictureBox1.Image?.Dispose();
                }
                pictureBox1.Image = null;

                IntPtr ptrimg = tw.pics[i];
                DateTime sk = DateTime.Now;
                PicForm obj = new PicForm(ptrimg);
                obj.MdiParent = this.ParentForm;
                obj.Text = String.Format("ScanPass{0}_Pic{1}", i + 1, i + 1);
                obj.imageinformation();

                string tempFilePath = Path.Combine(tempFolderPath, string.Format("ScanPass{0}_Pic{1}.jpg", i + 1, i + 1));

                if (System.IO.File.Exists(tempFilePath))
                {
                    // The using closes the file handle before the file is moved below, so the move
                    // is not blocked by this stream.
                    using (FileStream fs = new FileStream(tempFilePath, FileMode.Open))
                    {
                        pictureBox1.Image?.Dispose();
                        pictureBox1.Image = System.Drawing.Image.FromStream(fs);
                    }

                    // Save to Scan_Images/Original_Image
                    var executablePath1 = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    string originalImageFolderPath = Path.Combine(executablePath1, "Scan_Images", "Original_Image");
                    Directory.CreateDirectory(originalImageFolderPath);

                    // The name is the current day-month-year_hour-minute-second plus the 1-based
                    // image index, so images in one transfer stay distinct within the same second.
                    string originalFilePath = Path.Combine(
                        originalImageFolderPath,
                        string.Format("{0}_{1}.jpeg", DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss"), i + 1)
                    );

                    // An existing file at the target is deleted first because File.Move will not
                    // overwrite an existing destination.
                    if (System.IO.File.Exists(originalFilePath))
                    {
                        System.IO.File.Delete(originalFilePath);
                    }

                    System.IO.File.Move(tempFilePath, originalFilePath);

                    chkSaveimage.Checked = true;

                    // After saving the image
                    bool cropRequired = chkCropOut.Checked;
                    bool colorDropRequired = chkColorDropOur.Checked;
                    bool deskewRequired = chkDeskw.Checked;

                    if (cropRequired || colorDropRequired || deskewRequired)
                    {
                        // Start from saved Original Image
                        Bitmap finalProcessedBitmap = null;

                        if (cropRequired)
                        {
                            // Load fresh copy of original
                            Bitmap originalBitmap = new Bitmap(originalFilePath);
                            // Auto-crop path: the image is cut to the crop marks, found with the
                            // WIA finder when WIA is selected and the TWAIN finder otherwise.
                            // Near-white margins are then trimmed. A grayscale copy is used only
                            // to locate the first non-white row and column under a stricter 250
                            // threshold.
                            if (cropRequired && CheckBoxAutoCrop == "True")
                            {
                                Rectangle cropRect = rbtnWIA.Checked == true ? FindCropMarks1(originalBitmap) : FindCropMarksTwainDriver(originalBitmap);
                                Bitmap cropBitmap = CropImage1(originalBitmap, cropRect);
                                Bitmap finalImage = AutoCropBlackBorders(cropBitmap);

                                // These weights are the ITU-R BT.709 luma coefficients for red,
                                // green and blue.
                                Grayscale grayscaleFilter = new Grayscale(0.2125, 0.7154, 0.0721);
                                Bitmap grayscaleProcessedBitmap = grayscaleFilter.Apply(finalImage);
                                string grayimagePath = Path.Combine(tempFolderPath, string.Format("grayscale_{0}.jpg", i + 1));
                                // The grayscale file is temporary and is deleted after the offsets
                                // are taken.
                                grayscaleProcessedBitmap.Save(grayimagePath);

                                int yvalue = FindFirstNonWhiteRow(grayscaleProcessedBitmap);
                                int xvalue = FindFirstNonWhiteColumn(grayscaleProcessedBitmap);

                                // The rectangle keeps the bottom-right edge and drops only the top
                                // and left margins. For example, a width of 2000 and an xvalue of
                                // 40 give a crop 1960 pixels wide starting at x = 40.
                                Crop cropFilter = new Crop(
                                    new Rectangle(
                                        xvalue,
                                        yvalue,
                                        grayscaleProcessedBitmap.Width - xvalue,
                                        grayscaleProcessedBitmap.Height - yvalue
                                    )
                                );

                                // The crop is applied to the color image, not the grayscale one,
                                // so later steps get full color.
                                finalProcessedBitmap = cropFilter.Apply(finalImage);

                                if (File.Exists(grayimagePath))
                                {
                                    File.Delete(grayimagePath);
                                }
                            }
                            else
                            {
                                // Without auto-crop, only the crop-mark cut and the near-white
                                // border trim are applied.
                                Rectangle cropRect = rbtnWIA.Checked == true ? FindCropMarks1(originalBitmap) : FindCropMarksTwainDriver(originalBitmap);
                                Bitmap croppedImage = CropImage1(originalBitmap, cropRect);
                                finalProcessedBitmap = AutoCropBlackBorders(croppedImage);
                            }
                        }
                        else
                        {
                            // If no crop, still pick original for color drop/deskew
                            finalProcessedBitmap = new Bitmap(originalFilePath);
                        }

                        // Steps run in a fixed order: crop first, then color dropout, then deskew
                        // on the result.
                        if (colorDropRequired)
                        {
                            finalProcessedBitmap = colordropout_image(finalProcessedBitmap);
                        }

                        if (deskewRequired)
                        {
                            finalProcessedBitmap = deskew_image(finalProcessedBitmap);
                        }

                        // Save to Scan_Images/Proceed_Image
                        string proceedImageFolderPath = Path.Combine(executablePath1, "Scan_Images", "Proceed_Image");
                        if (!Directory.Exists(proceedImageFolderPath))
                        {
                            Directory.CreateDirectory(proceedImageFolderPath);
                        }

                        string proceedFilePath = Path.Combine(
                            proceedImageFolderPath,
                            string.Format("{0}_{1}_processed.jpeg", DateTime.Now.ToString("dd-MM-yyyy_HH-mm-ss"), i + 1)
                        );

                        // The processed image is saved as JPEG with a _processed suffix, and both
                        // the display and imagePath point at this file from here on.
                        finalProcessedBitmap.Save(proceedFilePath, System.Drawing.Imaging.ImageFormat.Jpeg);

                        chkSaveimage.Checked = true;
                        pictureBox1.Image = System.Drawing.Image.FromFile(proceedFilePath);
                        imagePath = proceedFilePath;

                        // In this branch tempImage is replaced only when isExistingRBtnValue001Set
                        // is true. The unprocessed branch below does the reverse and sets it only
                        // when that flag is false.
                        if (isExistingRBtnValue001Set)
                        {
                            tempImage = (Bitmap)pictureBox1.Image;
                            tempimagePath = imagePath;
                        }

                        // For an existing template the image goes to ExistingSelected. Otherwise
                        // the template-creation message runs and the display falls back to
                        // tempImage.
                        if (OMR.ExistingRBtnValue001 == "True")
                        {
                            ExistingSelected(pictureBox1.Image as Bitmap);

                        }
                        else
                        {
                            TemplateCreatemessage();
                            if (tempImage != null)
                            {
                                pictureBox1.Image = tempImage;
                            }
                        }
                    }
                    else
                    {
                        pictureBox1.Image = System.Drawing.Image.FromFile(originalFilePath);
                        if (!isExistingRBtnValue001Set)
                        {
                            tempImage = (Bitmap)pictureBox1.Image;
                        }
                        imagePath = originalFilePath;
                        if (OMR.ExistingRBtnValue001 == "True")
                        {
                            ExistingSelected(pictureBox1.Image as Bitmap);
                        }
                        else
                        {
                            TemplateCreatemessage();
                            if (tempImage != null)
                            {
                                pictureBox1.Image = tempImage;
                            }
                        }
                    }
                }


            }
            // The list is cleared after the loop so a later transfer does not process these images
            // again.
            tw.pics.Clear();

            // Nothing more happens unless a tempImage exists. For an existing template, block data
            // loads first, then showResult runs when GenerateAnsValue001 is "False" and
            // showAnswerKey runs when it is "True". Any other value shows neither.
            if (tempImage != null)
            {
                pictureBox1.Image = tempImage;

                if (OMR.ExistingRBtnValue001 == "True")
                {
                    LoadBlockData();

                    if ((OMR.ExistingRBtnValue001 == "True") && (OMR.GenerateAnsValue001 == "False"))
                    {
                        showResult();
                    }
                    else if ((OMR.ExistingRBtnValue001 == "True") && (OMR.GenerateAnsValue001 == "True"))
                    {
                        showAnswerKey();
                    }
                }
            }
        }

        /// <summary>
        /// Trims near-white margins rather than black ones. For each side it scans inward to the
        /// first row or column containing a pixel whose channel falls below 255 minus threshold,
        /// which is 225 by default. Example: in a 100x100 image with dark pixels only at x 10–89
        /// and y 20–79, the result is a clone of (10, 20, 80, 60). On an all-white image the bounds
        /// stay at the full frame, so a full-size clone is returned.
        /// </summary>
        private Bitmap AutoCropBlackBorders(Bitmap original, int threshold = 30)
        {
            int width = original.Width;
            int height = original.Height;

            int left = 0;
            int right = width - 1;
            int top = 0;
            int bottom = height - 1;

            bool found = false;

            // Find top
            for (int y = 0; y < height && !found; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    if (!isWhite(original.GetPixel(x, y), threshold)) { top = y; found = true; break; }
                }
            }

            // Find bottom
            found = false;
            for (int y = height - 1; y >= 0 && !found; y--)
            {
                for (int x = 0; x < width; x++)
                {
                    if (!isWhite(original.GetPixel(x, y), threshold)) { bottom = y; found = true; break; }
                }
            }

            // Find left
            found = false;
            for (int x = 0; x < width && !found; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    if (!isWhite(original.GetPixel(x, y), threshold)) { left = x; found = true; break; }
                }
            }

            // Find right
            found = false;
            for (int x = width - 1; x >= 0 && !found; x--)
            {
                for (int y = 0; y < height; y++)
                {
                    if (!isWhite(original.GetPixel(x, y), threshold)) { right = x; found = true; break; }
                }
            }

            // Safety check
            if (right <= left || bottom <= top)
                return original;

            // Right and bottom are inclusive pixel indexes, hence the +1 on width and height.
            var rect = new Rectangle(left, top, right - left + 1, bottom - top + 1);
            return original.Clone(rect, original.PixelFormat);
        }

        // A pixel is white when each channel is within the threshold of 255.
        private bool isWhite(Color c, int threshold)
        {
            // With threshold 30, (230, 240, 250) counts as white and (224, 255, 255) does not.
            return c.R >= 255 - threshold && c.G >= 255 - threshold && c.B >= 255 - threshold;
        }

        /// <summary>
        /// Scans rows top to bottom and returns the first row with any channel below 250, also
        /// storing it in the yvalue field. An all-white image returns 0, the same as a dark pixel
        /// in row 0, so a caller cropping from this value keeps the whole height.
        /// </summary>
        private int FindFirstNonWhiteRow(Bitmap image)
        {
            int threshold = 250; // Pixel intensity threshold (0–255)

            for (int y = 0; y < image.Height; y++)
            {
                for (int x = 0; x < image.Width; x++)
                {
                    Color pixel = image.GetPixel(x, y);

                    // If any channel is below threshold, it's not white
                    if (pixel.R < threshold || pixel.G < threshold || pixel.B < threshold)
                    {
                        this.yvalue = y;
                        return y; // Found first non-white row
                    }
                }
            }

            return 0; // All white
        }

        /// <summary>
        /// Scans columns left to right and returns the first column with any channel below 250,
        /// also storing it in the xvalue field. An all-white image returns 0, which leaves the full
        /// width.
        /// </summary>
        private int FindFirstNonWhiteColumn(Bitmap image)
        {
            int threshold = 250; // Pixel intensity threshold (0–255)

            for (int x = 0; x < image.Width; x++)
            {
                for (int y = 0; y < image.Height; y++)
                {
                    Color pixel = image.GetPixel(x, y);

                    // If any channel is below threshold, it's not white
                    if (pixel.R < threshold || pixel.G < threshold || pixel.B < threshold)
                    {
                        this.xvalue = x;
                        return x; // Found first non-white column
                    }
                }
            }

            return 0; // All white
        }


    }

}
