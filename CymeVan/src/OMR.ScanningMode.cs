/*
 * Reads the non-answer fields of a scanned OMR sheet from a cropped image and puts the results
 * into the form's text boxes and scan fields. These fields are the roll number, subject code,
 * paper type, barcode, mobile number and four spare fields. FetchOtherDetails picks a reader by
 * mark type. Circle and rounded-rectangle marks are found by splitting the image into a grid whose
 * size and cell characters come from OtherDetails_TemplateDetails for the current exam. Barcodes
 * are decoded with ZXing. For roll numbers and barcodes it checks Candidate_Master and
 * Omr_Scanned_Answer, asks the operator when needed, and leaves the decision in resultString and
 * the matching ids in studentIds. FindFilledBubbles scores a row of answer bubbles against each
 * other.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Net.Http.Headers;
using System.IO.Ports;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Reflection;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using MetroFramework.Controls;
using Microsoft.VisualBasic;
using System.Text;
using System.Data.Common;


namespace CymeVan
{
    public partial class OMR : Form, IMessageFilter
    {
        /// <summary>
        /// Reads one field from its cropped image and stores the text where that field belongs. Any
        /// exception is logged and swallowed here, so the caller sees no error and the field keeps
        /// whatever value it had before.
        /// </summary>
        private void FetchOtherDetails(string otherDetailsLabel, Bitmap croppedImage, string otherDetailsMarkType)
        {
            try
            {
                // Only one of these two is filled. Grid types fill filledOther and leave
                // barcodeText empty, and barcode types do the reverse. So a grid label paired with
                // a barcode type yields empty text, and "Barcode" paired with a grid type looks up
                // an empty barcode.
                List<KeyValuePair<char, double>> filledOther = new List<KeyValuePair<char, double>>();
                string barcodeText =  "";

                // Both grid readers treat the whole cropped image as one region. An unknown mark
                // type is logged and returns before any control or field is touched.
                switch (otherDetailsMarkType)
                {
                    case "Circle":
                        // Detection Start
                        filledOther = FindFilledCircles(croppedImage, new Rectangle(0, 0, croppedImage.Width, croppedImage.Height), otherDetailsLabel);
                        break;
                    case "Rounded Rectangle":
                        filledOther = FindFilledRoundedRectangles(croppedImage, new Rectangle(0, 0, croppedImage.Width, croppedImage.Height), otherDetailsLabel);
                        break;
                    case "1D - Horizontal":
                        barcodeText = ReadBarcodeFromImage(croppedImage, "Horizontal");
                        break;
                    case "1D - Vertical":
                        barcodeText = ReadBarcodeFromImage(croppedImage, "Vertical");
                        break;
                    case "2D":
                        barcodeText = ReadBarcodeFromImage(croppedImage, "2D");
                        break;
                    default:
                        Console.WriteLine($"Unexpected shape type: {otherDetailsMarkType}");
                        return;
                }
                // The institute and exam ids fall back to the combo box selections when InstValue
                // or ExamValue is null, empty or "0". A non-numeric value makes Convert.ToInt32
                // throw, which ends up in the catch at the bottom.
                int intInstID; int intExamID;
                if (InstValue == null || InstValue == "" || InstValue == "0")
                {  intInstID = Convert.ToInt32(cmbInstitute.SelectedValue); }
                else
                {  intInstID = Convert.ToInt32(InstValue); }

                if (ExamValue == null || ExamValue == "" || ExamValue == "0")
                { intExamID = Convert.ToInt32(cmbExam.SelectedValue); }
                else
                { intExamID = Convert.ToInt32(ExamValue); } 


                switch (otherDetailsLabel)
                {
                    case "Capture Roll No":
                        {
                            // The batch is cleared first so that a batch from the previous sheet
                            // does not stay when GetBatchIdByRollNumber finds nothing for this
                            // roll number.
                            txtBatch.Text = "";
                            // The roll number is the characters of the marked cells, in the
                            // column-by-column order the grid reader visits them.
                            string scannedRollNumber = GetFilledOtherDetailsInfoText(filledOther);

                            txtRollNo.Text = scannedRollNumber;
                            bool isRollNumberValid = IsRollNumberValid(scannedRollNumber);
                            // Keeps asking until the number is registered for the institute or the
                            // operator cancels. Cancelling the VB InputBox returns an empty
                            // string, which sets resultString to "Cancel" and stops reading this
                            // field.
                            while (!isRollNumberValid)
                            {
                                scannedRollNumber = PromptForRollNumber(txtRollNo.Text);
                                if (string.IsNullOrEmpty(scannedRollNumber))
                                {
                                    resultString = "Cancel";
                                    MessageBox.Show("Scanning cancelled. Sheet result will be skipped.", "Sheet Result Skipped", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }
                                isRollNumberValid = IsRollNumberValid(scannedRollNumber);
                                if (!isRollNumberValid)
                                {
                                    MessageBox.Show(
                                        "The entered roll number is invalid.\n\n" +
                                        "This roll number is not registered under the selected institute in the candidate registration form.\n\n" +
                                        "Please register it first or provide a valid roll number to continue.",
                                        "Invalid Roll Number",
                                        MessageBoxButtons.OK,MessageBoxIcon.Warning);
                                }
                            }

                            txtRollNo.Text = scannedRollNumber;
                            // The first accepted number is kept so that re-entering it at the
                            // replace step counts as a cancel rather than a new number.
                            string originalScannedRollNumber = scannedRollNumber;
                            // IsResultExisting clears and refills this.studentIds and returns that
                            // same list, so this assignment keeps the field pointing at one shared
                            // list.
                            this.studentIds = IsResultExisting(scannedRollNumber, intInstID, intExamID);
                            if (this.studentIds.Count > 0)
                            {
                                // Yes records the replace decision in resultString. No leads into
                                // the loop below, where the operator must supply a different roll
                                // number.
                                DialogResult dialogResult = MessageBox.Show("Results already exist for this roll number. Do you want to replace them?", "Results Exist", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (dialogResult == DialogResult.Yes) { resultString = "Yes"; }
                                else if (dialogResult == DialogResult.No)
                                {
                                    bool isValidInput = false;
                                    // Each new entry must differ from the original number, be
                                    // registered, and either have no stored result or be confirmed
                                    // for replacement. Answering No to the second replace prompt
                                    // asks again. For example, if 101 has results, the operator
                                    // enters 102, which also has results, and answers No, then
                                    // entering 101 again cancels the sheet.
                                    while (!isValidInput)
                                    {
                                        scannedRollNumber = PromptForRollNumber(txtRollNo.Text);
                                        if (string.IsNullOrEmpty(scannedRollNumber) || (originalScannedRollNumber == scannedRollNumber))
                                        {
                                            resultString = "Cancel";
                                            MessageBox.Show("Scanning cancelled. Sheet result will be skipped.", "Sheet Result Skipped", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            return;
                                        }
                                        else
                                        {
                                            if (IsRollNumberValid(scannedRollNumber))
                                            {
                                                this.studentIds = IsResultExisting(scannedRollNumber, intInstID, intExamID);
                                                if (this.studentIds.Count > 0)
                                                {
                                                    DialogResult dialogResult2 = MessageBox.Show("Results already exist for this roll number. Do you want to replace them?", "Results Exist", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                                    if (dialogResult2 == DialogResult.Yes)
                                                    {
                                                        resultString = "Yes";
                                                        isValidInput = true;
                                                    }
                                                    else if (dialogResult2 == DialogResult.No) { }
                                                }
                                                else { isValidInput = true; }
                                            }
                                            else
                                            {
                                                MessageBox.Show("The entered roll number is invalid.\n\nThis roll number is not registered under the selected institute in the candidate registration form.\n\nPlease register it first or provide a valid roll number to continue.", "Invalid Roll Number", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            }
                                        }
                                    }
                                }
                            }                           
                            // This is reached after direct validation, after a confirmed replace,
                            // or after a different number is accepted. In the last case
                            // resultString is left as it was. The final number is written to the
                            // text box and to the rollNumber field.
                            txtRollNo.Text = scannedRollNumber;
                            chkEnrollNewStudent.Checked = true;
                            rollNumber = scannedRollNumber;
                            // The batch text box changes only when Candidate_Master returns a
                            // non-empty BatchId. An empty return covers both no matching row and a
                            // lookup error, because errors are logged inside that helper.
                            string newbatchId = GetBatchIdByRollNumber(scannedRollNumber);
                            if (!string.IsNullOrEmpty(newbatchId)) { txtBatch.Text = newbatchId; }
                            newbatchId = txtBatch.Text;
                        }
                        break;
                    case "Subject Code":
                        // The subject code is the characters of the marked cells, or an empty
                        // string when no cell passes the darkness test.
                        txtSubCode.Text = GetFilledOtherDetailsInfoText(filledOther);
                        break;
                    case "Paper Type":
                        // The paper type is built the same way as the subject code, from the
                        // characters of the marked cells.
                        txtScannedBooklate.Text = GetFilledOtherDetailsInfoText(filledOther);
                        break;
                    case "Barcode":
                        // An unreadable barcode arrives here as an empty string. The loop below
                        // then looks up stored results for that empty barcode.
                        txtOMRBarCode.Text = barcodeText;
                        bool isValidInput1 = true;
                        // While results exist for this barcode, the operator is asked whether to
                        // replace them: Yes continues and No skips the sheet. When no stored result
                        // matches, the loop ends without a prompt. Once a replace is confirmed for
                        // the roll number, the barcode is not looked up, so that roll's result ids stay.
                        while (isValidInput1 && resultString != "Yes")
                        {
                            this.studentIds = IsResultExistingBarcode(barcodeText, intInstID,intExamID);
                            if (this.studentIds.Count > 0)
                            {
                                DialogResult dialogResult = MessageBox.Show($"Results already exist for this barcode. Do you want to replace them?", "Results Exist", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                if (dialogResult == DialogResult.Yes)
                                {
                                    resultString = "Yes";
                                    isValidInput1 = false;
                                }
                                else
                                {
                                    resultString = "Cancel";
                                    MessageBox.Show("Scanning cancelled. Sheet result will be skipped.", "Sheet Result Skipped", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return;
                                }
                            }
                            else { isValidInput1 = false; }
                        }
                        break;
                    case "Mobile Number":
                        // The mobile-number check box is checked even when no cell was marked and
                        // the text is empty.
                        txtMoNum.Text = GetFilledOtherDetailsInfoText(filledOther);
                        chkUseMobNasExN.Checked = true;
                        break;
                    case "Other 1":
                        // The four spare fields go to form-level fields rather than to visible
                        // controls.
                        Scan_Other1 = GetFilledOtherDetailsInfoText(filledOther);
                        break;
                    case "Other 2":
                        Scan_Other2 = GetFilledOtherDetailsInfoText(filledOther);
                        break;
                    case "Other 3":
                        Scan_Other3 = GetFilledOtherDetailsInfoText(filledOther);
                        break;
                    case "Other 4":
                        Scan_Other4 = GetFilledOtherDetailsInfoText(filledOther);
                        break;
                    default:
                        Console.WriteLine($"Unexpected OtherDetailsLabel: {otherDetailsLabel}");
                        break;
                }



            }
            catch (Exception ex)
            {
                // The full exception text, including its stack trace, is logged here, not only its
                // message.
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError($"An error occurred" + ex, methodName, FormName, lineNumber);
            }
        }

        /// <summary>
        /// Decodes a barcode with a default ZXing BarcodeReader. "Horizontal" and "2D" are decoded
        /// as given. "Vertical" first rotates the bitmap 90 degrees clockwise in place, so the
        /// caller's bitmap stays rotated after this returns. If no barcode is found, a warning box
        /// is shown and an empty string returned. An unknown orientation throws, and the catch logs
        /// it and returns an empty string.
        /// </summary>
        private string ReadBarcodeFromImage(Bitmap image, string orientation)
        {
            try
            {
                var reader = new ZXing.BarcodeReader();

                switch (orientation)
                {
                    case "Horizontal":
                        break;
                    case "Vertical":
                        image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        break;
                    case "2D":                 
                        break;
                    default:
                        throw new ArgumentException("Invalid barcode orientation");
                }

                var result = reader.Decode(image);
                if (result != null)
                {
                    return result.Text;
                }
                else
                {
                    MessageBox.Show("Barcode not found in the image.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError($"An error occurred: {ex.Message}", methodName, FormName, lineNumber);
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the Stud_Id of every stored, non-deleted result with this barcode for the given
        /// institute and exam. It clears and fills this.studentIds and returns that same list.
        /// Errors are logged and rethrown, so inside FetchOtherDetails they end that call through
        /// its outer catch. The finally block closes the connection on both paths.
        /// </summary>
        private List<int> IsResultExistingBarcode(string barcode, int instituteId, int examId)
        {
            this.studentIds.Clear();
            DbConnecton();

            try
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                string query = @"SELECT Stud_Id FROM Omr_Scanned_Answer 
                         WHERE Scan_OMR_Sheet_Barcode = @barcode 
                         AND InstId = @instituteId
                         AND ExamId = @examId
                         AND DeleteStatus = 0";

                using (var command = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(command, "@barcode", barcode);
                    AddParameter(command, "@instituteId", instituteId);
                    AddParameter(command, "@examId", examId);

                    using (var reader = _dbManager.CreateDataReader(command))
                    {
                        while (reader.Read())
                        {
                            // Each matching row adds one id. Several stored rows for the same
                            // barcode therefore give several entries, and the list length is the
                            // number of rows.
                            int Id = Convert.ToInt32(reader["Stud_Id"]);
                            this.studentIds.Add(Id);
                        }
                        reader.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError($"An error occurred: {ex.Message}", methodName, FormName, lineNumber);
                throw;
            }
            finally
            {
                if (connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
            }
            return this.studentIds;
        }

        /// <summary>
        /// Same lookup as IsResultExistingBarcode but keyed on RollNo. It also reuses and returns
        /// this.studentIds, so a later call replaces the ids an earlier call left there.
        /// </summary>
        private List<int> IsResultExisting(string rollNumber, int instituteId, int examId)
        {
            this.studentIds.Clear();
            DbConnecton();

            try
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                string query = @"SELECT Stud_Id FROM Omr_Scanned_Answer 
                         WHERE RollNo = @rollNumber 
                         AND InstId = @instituteId
                         AND ExamId = @examId
                         AND DeleteStatus = 0";

                using (var command = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(command, "@rollNumber", rollNumber);
                    AddParameter(command, "@instituteId", instituteId);
                    AddParameter(command, "@examId", examId);

                    using (var reader = _dbManager.CreateDataReader(command))
                    {
                        while (reader.Read())
                        {
                            int Id = Convert.ToInt32(reader["Stud_Id"]);
                            this.studentIds.Add(Id);
                        }
                        reader.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError($"An error occurred: {ex.Message}", methodName, FormName, lineNumber);
                throw;
            }
            finally
            {
                if (connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
            }
            return this.studentIds;
        }

        /// <summary>
        /// True when at least one non-deleted Candidate_Master row has this roll number under the
        /// current institute. The exam plays no part. The institute is InstValue, or the combo
        /// selection when InstValue is null, empty or "0", and it is passed as an object without
        /// conversion. Errors are logged and rethrown, which ends the prompt loop in
        /// FetchOtherDetails.
        /// </summary>
        private bool IsRollNumberValid(string rollNumber)
        {
            DbConnecton();

            try
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                bool isValid = false;

                string query = @"SELECT COUNT(*) FROM Candidate_Master 
                         WHERE RollNo = @rollNumber 
                         AND InstituteId = @instituteId AND DeleteStatus = 0";

                using (var command = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(command, "@rollNumber", rollNumber);
                    if (InstValue == null || InstValue == "" || InstValue == "0")
                    { AddParameter(command, "@instituteId", (object)cmbInstitute.SelectedValue); }
                    else
                    { AddParameter(command, "@instituteId", (object)InstValue); }


                    var count = Convert.ToInt32(command.ExecuteScalar());
                    isValid = count > 0;
                }

                return isValid;
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError($"An error occurred: {ex.Message}", methodName, FormName, lineNumber);
                throw;
            }
            finally
            {
                if (connection.State != ConnectionState.Closed)
                {
                    connection.Close();
                }
            }
        }
        /// <summary>
        /// Shows the VB InputBox prefilled with the current text. Position -1,-1 lets the box use
        /// its default placement. Cancel or an empty entry returns an empty string, which callers
        /// treat as cancelling the sheet.
        /// </summary>
        private string PromptForRollNumber(string initialValue)
        {
            string scannedRollNumber = Microsoft.VisualBasic.Interaction.InputBox("Enter Roll Number:", "Roll Number", initialValue,-1,-1);
            return scannedRollNumber;
        }

        /// <summary>
        /// Joins the characters in list order and ignores the darkness values. For example,
        /// [('1',0.31),('5',0.44)] gives "15", and an empty list gives an empty string.
        /// </summary>
        private string GetFilledOtherDetailsInfoText(List<KeyValuePair<char, double>> filledBubbleInfoList)
        {
            if (filledBubbleInfoList.Count > 0)
            {
                StringBuilder filledColumnsString = new StringBuilder();
                foreach (var column in filledBubbleInfoList)
                {
                    filledColumnsString.Append(column.Key);
                }
                return filledColumnsString.ToString();
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Returns the BatchId of the first non-deleted Candidate_Master row for this roll number
        /// and institute. It returns an empty string when there is no row or the column is DBNull.
        /// A failure is logged and also yields an empty string rather than an exception.
        /// </summary>
        private string GetBatchIdByRollNumber(string rollNumber)
        {
            string batchId = string.Empty; 

            try
            {
                DbConnecton();

                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                string query = @"SELECT BatchId
                                     FROM Candidate_Master 
                                     WHERE RollNo = @RollNumber 
                                     AND InstituteId = @InstId AND DeleteStatus = 0";


                using (var command = _dbManager.CreateCommand(query, connection))
                {
                    AddParameter(command, "@RollNumber", rollNumber);
                    if (InstValue == null || InstValue == "" || InstValue == "0")
                    { AddParameter(command, "@InstId", cmbInstitute.SelectedValue); }
                    else
                    { AddParameter(command, "@InstId", InstValue); }

                    using (var reader = _dbManager.CreateDataReader(command))
                    {
                        if (reader.Read())
                        {
                            batchId = reader["BatchId"].ToString();
                        }
                        reader.Close();
                    }
                }

                if (connection.State != ConnectionState.Closed)
                { connection.Close(); }
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError($"An error occurred: {ex.Message}", methodName, FormName, lineNumber);
            }

            return batchId;
        }

        /// <summary>
        /// Splits the region into the template's rows × columns cells using integer division, so
        /// leftover pixels at the right and bottom are never examined. For example, width 205 with
        /// 10 columns gives 20-pixel cells and skips the last 5 pixels. A cell counts as marked
        /// when its average darkness exceeds 0.20. Any exception is logged and an empty list
        /// returned.
        /// </summary>
        private List<KeyValuePair<char, double>> FindFilledCircles(Bitmap grayImage, Rectangle questionRect, string otherDetailsName)
        {
            try
            {
                double blackThreshold = 0.20; // 20%

                List<KeyValuePair<char, double>> filledBubbleInfoList = new List<KeyValuePair<char, double>>();
                int rows = GetRowCount(otherDetailsName);
                int columns = GetColumnCount(otherDetailsName);

                int bubbleWidth = questionRect.Width / columns;
                int bubbleHeight = questionRect.Height / rows;

                // Columns are the outer loop, so results come out column by column: every row of
                // column 0, then column 1, and so on. With one mark per column this reads a number
                // from left to right.
                for (int col = 0; col < columns; col++)
                {
                    for (int row = 0; row < rows; row++)
                    {
                        Rectangle bubbleRect = new Rectangle(questionRect.Left + col * bubbleWidth, questionRect.Top + row * bubbleHeight, bubbleWidth, bubbleHeight);

                        Bitmap bubbleImage = grayImage.Clone(bubbleRect, grayImage.PixelFormat);
                        int ThresholdValue = DetectCircles(bubbleImage, blackThreshold);

                        double bubbleDarkness = CalculateCircleDarkness(bubbleImage, blackThreshold);

                        // Each cell runs a separate database query for its character, in addition
                        // to the two count queries above, so an n-cell grid makes n+2 round trips.
                        char bubbleChar = GetBubbleCharacter(otherDetailsName, row, col);

                        // For example, a cell that is 30% pure black and 70% white has darkness
                        // 0.30, so it is marked. A cell that is 10% black is not.
                        if (bubbleDarkness > blackThreshold)
                        {
                            filledBubbleInfoList.Add(new KeyValuePair<char, double>(bubbleChar, bubbleDarkness));
                        }
                    }
                }
                return filledBubbleInfoList;
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError($"An error occurred" + ex, methodName, FormName, lineNumber);
                return new List<KeyValuePair<char, double>>();
            }
        }
        
        /// <summary>
        /// Counts the pixels whose Rec. 709 luma (0.2126 R + 0.7152 G + 0.0722 B, truncated to an
        /// int) is below blackThreshold × 255. With 0.20 that is 51, so gray 50 counts and gray 51
        /// does not.
        /// </summary>
        private int DetectCircles(Bitmap cellImage, double blackThreshold)
        {
            int blackPixelCount = 0;

            for (int y = 0; y < cellImage.Height; y++)
            {
                for (int x = 0; x < cellImage.Width; x++)
                {
                    Color pixelColor = cellImage.GetPixel(x, y);
                    int grayValue = (int)(pixelColor.R * 0.2126 + pixelColor.G * 0.7152 + pixelColor.B * 0.0722);

                    if (grayValue < blackThreshold * 255)
                    {
                        blackPixelCount++;
                    }
                }
            }

            return blackPixelCount;
        }

        /// <summary>
        /// Averages, over every pixel, the mean of the three inverted channels scaled to 0..1,
        /// where 0 is white and 1 is black. For example, (0,0,0) scores 1, (255,255,255) scores 0,
        /// and (128,128,128) scores 127/255 ≈ 0.498.
        /// </summary>
        private double CalculateCircleDarkness(Bitmap cellImage, double blackThreshold)
        {
            double totalDarkness = 0;

            for (int y = 0; y < cellImage.Height; y++)
            {
                for (int x = 0; x < cellImage.Width; x++)
                {
                    Color pixelColor = cellImage.GetPixel(x, y);
                    double grayValue = (255 - pixelColor.R + 255 - pixelColor.G + 255 - pixelColor.B) / 3.0 / 255.0;
                    totalDarkness += grayValue;
                }
            }

            double averageDarkness = totalDarkness / (cellImage.Width * cellImage.Height);

            return averageDarkness;
        }

        /// <summary>
        /// Uses the same grid, cell order and per-cell character lookup as FindFilledCircles. Each
        /// cell is scored by the average brightness of an inner shape set in 10 pixels from every
        /// edge, rather than by darkness over the whole cell. Any exception is logged and an empty
        /// list returned.
        /// </summary>
        private List<KeyValuePair<char, double>> FindFilledRoundedRectangles(Bitmap grayImage, Rectangle questionRect, string otherDetailsName)
        {
            try
            {
                double blackThreshold = 0.20; // 20%
                List<KeyValuePair<char, double>> filledBubbleInfoList = new List<KeyValuePair<char, double>>();

                int rows = GetRowCount(otherDetailsName);
                int columns = GetColumnCount(otherDetailsName);

                int bubbleWidth = questionRect.Width / columns;
                int bubbleHeight = questionRect.Height / rows;

                for (int col = 0; col < columns; col++)
                {
                    for (int row = 0; row < rows; row++)
                    {
                        Rectangle bubbleRect = new Rectangle(questionRect.Left + col * bubbleWidth, questionRect.Top + row * bubbleHeight, bubbleWidth, bubbleHeight);
                        Bitmap bubbleImage = grayImage.Clone(bubbleRect, grayImage.PixelFormat);

                        // Detect rounded rectangles directly from the bubble image
                        int[,] bubbleValues = DetectRoundedRectangles(bubbleImage, blackThreshold);
                        double bubbleDarkness = (double)bubbleValues[0, 0] / bubbleValues[1, 0];

                        // Calculate filled-in proportion
                        double filledInProportion = CalculateRoundedRectangleDarkness(bubbleImage, 10);

                        // The row and column are passed in that order, matching the template
                        // array, which is indexed by row first.
                        char bubbleChar = GetBubbleCharacter(otherDetailsName, row, col);

                        // filledInProportion is brightness, not darkness: 0 is black and 1 is
                        // white. So a lower value means a darker mark, and a cell is taken when
                        // its inner area averages at or below 20% of white (gray ≤ 51). A cell
                        // with no inner pixels scores 1 and is therefore not taken.
                        if (filledInProportion <= blackThreshold)
                        {
                            filledBubbleInfoList.Add(new KeyValuePair<char, double>(bubbleChar, filledInProportion));
                        }
                    }
                }

                return filledBubbleInfoList;
            }
            catch (Exception ex)
            {
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                LogError($"An error occurred" + ex, methodName, FormName, lineNumber);
                return new List<KeyValuePair<char, double>>();
            }
        }

        /// <summary>
        /// Returns a 2×1 array. [0,0] counts the pixels inside the inner shape whose luma is below
        /// blackThreshold × 255. [1,0] counts the pixels there with luma exactly 0. The shape is
        /// the cell inset by 10 pixels per side, further limited by IsWithinRoundedRectangle.
        /// </summary>
        private int[,] DetectRoundedRectangles(Bitmap cellImage, double blackThreshold)
        {
            int cornerRadius = 10;
            int blackPixelCount = 0;
            int total = 0;

            Rectangle questionRect = new Rectangle(0, 0, cellImage.Width, cellImage.Height);
            Rectangle roundedRect = CalculateRoundedRectangle(questionRect, cornerRadius);

            for (int y = roundedRect.Top; y < roundedRect.Bottom; y++)
            {
                for (int x = roundedRect.Left; x < roundedRect.Right; x++)
                {
                    if (IsWithinRoundedRectangle(x, y, roundedRect, cornerRadius))
                    {
                        Color pixelColor = cellImage.GetPixel(x, y);
                        int grayValue = (int)(pixelColor.R * 0.2126 + pixelColor.G * 0.7152 + pixelColor.B * 0.0722);

                        if (grayValue < blackThreshold * 255)
                        {
                            blackPixelCount++;
                        }
                        if (grayValue == 0)
                        {
                            total++;
                        }
                    }
                }
            }
            int[,] values = new int[,] { { blackPixelCount }, { total } };
            return values;
        }
        /// <summary>
        /// Shrinks the rectangle by cornerRadius on every side and clamps the size at zero. For
        /// example, a 40×30 cell with radius 10 gives (10,10,20,10). An 18-pixel-wide cell gives
        /// width 0, so the pixel loops that use the result run no iterations.
        /// </summary>
        private Rectangle CalculateRoundedRectangle(Rectangle questionRect, int cornerRadius)
        {
            int roundedRectWidth = Math.Max(questionRect.Width - 2 * cornerRadius, 0);
            int roundedRectHeight = Math.Max(questionRect.Height - 2 * cornerRadius, 0);
            int roundedRectX = questionRect.Left + cornerRadius;
            int roundedRectY = questionRect.Top + cornerRadius;
            return new Rectangle(roundedRectX, roundedRectY, roundedRectWidth, roundedRectHeight);
        }
        /// <summary>
        /// Sums the truncated Rec. 709 luma of the inner-shape pixels and divides by the pixel
        /// count and by 255. The result runs from 0 for black to 1 for white. For example, an inner
        /// area that is half pure black and half white averages about 0.5.
        /// </summary>
        private double CalculateRoundedRectangleDarkness(Bitmap bubble, int cornerRadius)
        {
            int totalPixelValue = 0;
            int totalPixels = 0;

            Rectangle roundedRect = CalculateRoundedRectangle(new Rectangle(0, 0, bubble.Width, bubble.Height), cornerRadius);

            for (int y = roundedRect.Top; y < roundedRect.Bottom; y++)
            {
                for (int x = roundedRect.Left; x < roundedRect.Right; x++)
                {
                    if (IsWithinRoundedRectangle(x, y, roundedRect, cornerRadius))
                    {
                        Color pixelColor = bubble.GetPixel(x, y);
                        int grayValue = (int)(pixelColor.R * 0.2126 + pixelColor.G * 0.7152 + pixelColor.B * 0.0722);
                        // The sum is an int. A cell would need over eight million inner pixels of
                        // full white before it could overflow.
                        totalPixelValue += grayValue;
                        totalPixels++;
                    }
                }
            }

            // If no pixel lies inside the shape, the average is taken as 255, which reads as
            // unmarked to the caller.
            double averagePixelValue = totalPixels > 0 ? (double)totalPixelValue / totalPixels : 255;
            double filledInProportion = averagePixelValue / 255.0;

            return filledInProportion;
        }
        /// <summary>
        /// A point must lie within the inset rectangle, with all bounds inclusive. It is accepted
        /// if it lies strictly inside that rectangle shrunk again by cornerRadius, or if
        /// IsWithinSemiEllipse accepts it. For a 40×40 cell the inset rectangle is 10..30 on both
        /// axes, and the strict-inside test matches nothing (x &gt; 20 and x &lt; 20).
        /// </summary>
        private bool IsWithinRoundedRectangle(int x, int y, Rectangle roundedRect, int cornerRadius)
        {
            if (x >= roundedRect.Left && x <= roundedRect.Right && y >= roundedRect.Top && y <= roundedRect.Bottom)
            {
                if ((x > roundedRect.Left + cornerRadius && x < roundedRect.Right - cornerRadius && y > roundedRect.Top + cornerRadius && y < roundedRect.Bottom - cornerRadius) ||
                     IsWithinSemiEllipse(x, y, roundedRect, cornerRadius)) { return true; }
            }
            return false;
        }
        /// <summary>
        /// Picks a circle centre from the band x or y falls in and tests whether the point lies
        /// within cornerRadius of it, using a normalized x² + y² ≤ 1. For the 40×40 example, both x
        /// branches use centre (20,20). The accepted area is then a disc of radius 10 there:
        /// (20,15) is in, and the corner (10,10) at distance √2 is out.
        /// </summary>
        private bool IsWithinSemiEllipse(int x, int y, Rectangle roundedRect, int cornerRadius)
        {
            int centerX, centerY;

            if (x <= roundedRect.Left + cornerRadius)
            {
                centerX = roundedRect.Left + cornerRadius;
                centerY = roundedRect.Top + cornerRadius;
            }
            else if (x >= roundedRect.Right - cornerRadius)
            {
                centerX = roundedRect.Right - cornerRadius;
                centerY = roundedRect.Top + cornerRadius;
            }
            else if (y <= roundedRect.Top + cornerRadius)
            {
                centerX = roundedRect.Left + cornerRadius;
                centerY = roundedRect.Bottom - cornerRadius;
            }
            else
            {
                centerX = roundedRect.Right - cornerRadius;
                centerY = roundedRect.Bottom - cornerRadius;
            }

            int width = cornerRadius;
            int height = cornerRadius;

            double normalizedX = (double)(x - centerX) / width;
            double normalizedY = (double)(y - centerY) / height;

            return normalizedX * normalizedX + normalizedY * normalizedY <= 1;
        }
        /// <summary>
        /// Reads OtherDetails_Rows for this field name and the current exam, which is ExamValue or
        /// the combo selection. It returns 0 when there is no row or the value is null. There is no
        /// catch here, so exceptions go to the grid reader that called it, which logs them.
        /// </summary>
        private int GetRowCount(string otherDetailsName)
        {
            DbConnecton();

            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            int rowCount = 0;
            string query = @"SELECT OtherDetails_Rows 
            FROM OtherDetails_TemplateDetails 
            WHERE OtherDetails_Name = @otherDetailsName 
            AND ExamId = @examId";

            using (var command = _dbManager.CreateCommand(query, connection))
            {
                AddParameter(command, "@otherDetailsName", otherDetailsName);
                if (ExamValue == null || ExamValue == "" || ExamValue == "0")
                { AddParameter(command, "@examId", cmbExam.SelectedValue); }
                else
                { AddParameter(command, "@examId", ExamValue); }
                object result = command.ExecuteScalar();

                if (result != null && result != DBNull.Value)
                {
                    rowCount = Convert.ToInt32(result);
                }
            }

            if (connection.State != ConnectionState.Closed)
            {
                connection.Close();
            }
            return rowCount;
        }
        /// <summary>
        /// Same lookup as GetRowCount, but for OtherDetails_Columns, with the same exam fallback
        /// and the same 0 result when nothing is found.
        /// </summary>
        private int GetColumnCount(string otherDetailsName)
        {
            DbConnecton();

            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            int columnCount = 0;
            string query = @"SELECT OtherDetails_Columns 
            FROM OtherDetails_TemplateDetails 
            WHERE OtherDetails_Name = @otherDetailsName
            AND ExamId = @examId";

            using (var command = _dbManager.CreateCommand(query, connection))
            {
                AddParameter(command, "@otherDetailsName", otherDetailsName);
                if (ExamValue == null || ExamValue == "" || ExamValue == "0")
                { AddParameter(command, "@examId", cmbExam.SelectedValue); }
                else
                { AddParameter(command, "@examId", ExamValue); }

                object result = command.ExecuteScalar();

                if (result != null && result != DBNull.Value)
                {
                    columnCount = Convert.ToInt32(result);
                }
            }

            if (connection.State != ConnectionState.Closed)
            {
                connection.Close();
            }
            return columnCount;
        }

        /// <summary>
        /// Reads the template's character array for this field and exam, and returns the first
        /// character of the entry at [row][column]. It returns a space when the value is missing,
        /// the row or column is out of range, or the entry is blank, and logs the out-of-range
        /// cases to the console.
        /// </summary>
        private char GetBubbleCharacter(string otherDetailsName, int row, int column)
        {
            DbConnecton();

            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }

            char bubbleChar = ' ';
            string query = @"SELECT OtherDetails_Array 
                     FROM OtherDetails_TemplateDetails 
                     WHERE OtherDetails_Name = @otherDetailsName
                     AND ExamId = @examId";


            using (var command = _dbManager.CreateCommand(query, connection))
            {
                AddParameter(command, "@otherDetailsName", otherDetailsName);
                if (ExamValue == null || ExamValue == "" || ExamValue == "0")
                { AddParameter(command, "@examId", cmbExam.SelectedValue); }
                else
                { AddParameter(command, "@examId", ExamValue); }

                object result = command.ExecuteScalar();

                if (result != null && result != DBNull.Value)
                {
                    // For example, "[(1,2,3),(4,5,6)]" is trimmed to "(1,2,3),(4,5,6)". Splitting
                    // it gives "1,2,3" and "4,5,6)", because the leading "(" leaves an empty piece
                    // that is dropped. Row 1, column 2 is then "6)", and only its first character
                    // '6' is used, so stray parentheses do no harm.
                    string otherDetailsArr = result.ToString().Trim('[', ']');
                    string[] TupleStrings = otherDetailsArr.Split(new[] { "),(", "),", "(", "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);

                    if (row >= 0 && row < TupleStrings.Length)
                    {
                        string tupleString = TupleStrings[row];
                        string[] rowValues = tupleString.Split(',');

                        if (column >= 0 && column < rowValues.Length)
                        {
                            string value = rowValues[column].Trim();
                            if (!string.IsNullOrEmpty(value))
                            { bubbleChar = value[0]; }
                            else { Console.WriteLine("Empty bubble character"); }
                        }
                        else { Console.WriteLine($"Column index out of bounds. Column: {column}, Tuple length: {rowValues.Length}"); }
                    }
                    else { Console.WriteLine($"Row index out of bounds. Row: {row}, TupleStrings length: {TupleStrings.Length}"); }
                }
            }

            if (connection.State != ConnectionState.Closed)
            {
                connection.Close();
            }
            return bubbleChar;
        }


        /// <summary>
        /// Splits the region horizontally into numberOfBubbles equal cells and scores each one by
        /// average darkness. It marks every cell darker than 1.5 × the mean. Answers are appended
        /// in darkness order, from darkest down, not in position order. When nothing qualifies it
        /// returns a single space.
        /// </summary>
        private string FindFilledBubbles(Bitmap grayImage, Rectangle questionRect, int numberOfBubbles, int examid)
        {

            int bubbles = numberOfBubbles;
            var bubbleWidth = questionRect.Width / bubbles;
            var bubbleHeight = questionRect.Height;

            var darkValues = new List<KeyValuePair<int, double>>();
            for (int i = 0; i < bubbles; i++)
            {
                var x = questionRect.X + (i * bubbleWidth);
                var y = questionRect.Y;
                var bubbleRect = new Rectangle(x, y, bubbleWidth, bubbleHeight);

                var bubble = grayImage.Clone(bubbleRect, grayImage.PixelFormat);
                var darkness = CalculateBubbleDarkness(bubble, 0.1);

                darkValues.Add(new KeyValuePair<int, double>(i, darkness));
            }

            // Marks are judged against each other, not against a fixed level. For 0.6,0.1,0.1,0.1
            // the mean is 0.225 and the cut-off 0.3375, so only bubble 0 is taken. For
            // 0.6,0.6,0.1,0.1 the cut-off is 0.525 and both dark ones are taken. For
            // 0.6,0.6,0.6,0.1 the cut-off is 0.7125, so none is taken.
            darkValues.Sort((x, y) => y.Value.CompareTo(x.Value));

            var averageDarkness = darkValues.Select(b => b.Value).Sum() / darkValues.Count;
            var thresholdDarkness = averageDarkness * 1.5;


            var answer = "";
            foreach (var darkValue in darkValues)
            {
                if (darkValue.Value > thresholdDarkness)
                {
                    // ConvertBubbleIndexToAnswer receives the bubble's position and the exam id.
                    // Its result is turned into a string and appended, so two marks give a
                    // two-part answer.
                    answer += ConvertBubbleIndexToAnswer(darkValue.Key, examid).ToString();
                }
            }

            if (string.IsNullOrEmpty(answer))
                answer = " ";

            return answer;
        }

        /// <summary>
        /// Uses the same scoring as CalculateCircleDarkness: each pixel's inverted channel average
        /// is scaled to 0..1 and averaged over the whole cell, where 0 is white and 1 is black.
        /// </summary>
        private double CalculateBubbleDarkness(Bitmap bubble, double blackThreshold)
        {
            double totalDarkness = 0;

            for (int y = 0; y < bubble.Height; y++)
            {
                for (int x = 0; x < bubble.Width; x++)
                {
                    Color pixelColor = bubble.GetPixel(x, y);

                    double grayValue = (255- pixelColor.R + 255 - pixelColor.G + 255 - pixelColor.B) / 3.0 / 255.0;

                    totalDarkness += grayValue;
                }
            }

            double averageDarkness = totalDarkness / (bubble.Width * bubble.Height);

            return averageDarkness;
        }
    }
}
