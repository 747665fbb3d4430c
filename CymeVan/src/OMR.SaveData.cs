/*
 * Turns the graded answer grid into one stored result record and one stored sheet image. SaveData
 * walks every grid row once and sorts each answer into counters, mark totals and per-question
 * lists: unanswered, single-mark right or wrong, and multi-mark right or wrong. It then calls
 * FinalCalculation and flattens the lists into bracketed or "no(answer)" text. After that it opens
 * the shared connection, works out the exam, institute and organization ids, builds a comma-joined
 * checksum string over 42 values and inserts the OMR_Scanned_Answer row. Next it updates the
 * form's summary boxes, finds that row's Stud_Id by the checksum string and inserts the picture
 * box image as JPEG into OMR_Scanned_Image.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace CymeVan
{
    public partial class OMR : Form, IMessageFilter
    {






        /// <summary>
        /// These four totals are fields, not locals, so they build up within a call. They go back to
        /// zero at the start of each save and at the end of the first insert block.
        /// </summary>
        private decimal NotAttemptedMarks = 0;
        private decimal RightMultiAttemptMarks = 0;
        private decimal WrongMultiAttemptMarks = 0;
        /// <summary>
        /// Set after the row loop to RightMultiAttemptMarks minus WrongMultiAttemptMarks, so it is
        /// only meaningful once the loop has finished.
        /// </summary>
        private decimal TotalMultiAttemptMarks = 0;

        /// <summary>
        /// Expects dataGridViewResult to carry the columns "Ques. No.", "Answer", "Pos. Marks",
        /// "Neg. Marks", "R_W_N" and "DbAnsKey_A". A null cell in any of these on a numbered row
        /// makes ToString throw, and the outer catch then reports that nothing was saved.
        /// </summary>
        private void SaveData()
        {
            try
            {
                // Formatted once so both inserts and the checksum input all carry the identical
                // timestamp text.
                string Createddate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                NotAttemptedMarks = 0;
                RightMultiAttemptMarks = 0;
                WrongMultiAttemptMarks = 0;
                TotalMultiAttemptMarks = 0;
                // Every entry in these lists is "Quesno:value". The later loops split on ':' and
                // take index 1, so only the text up to a second colon, if any, is used.
                List<string> allQuesForJson = new List<string>();
                List<string> keyForJson = new List<string>();
                List<string> posmarksForJson = new List<string>();
                List<string> negmarksForJson = new List<string>();
                // Only single-character answers reach these two: wrong ones on questions whose
                // positive mark is exactly "0" go here, and any answer on a question with a
                // nonzero positive mark goes to mpartialdigit.
                List<string> MultiAttemptWithoutDigit = new List<string>();
                List<string> mpartialdigit = new List<string>();
                // Despite the name, this receives the numbers of unanswered questions, parsed to
                // int. It is later joined into the Not_Attempt_Questions column.
                List<int> MultiAttemptQues = new List<int>();
                List<string> RAwithoutDigit = new List<string>();
                List<string> WrongAttemptWithoutDigit = new List<string>();
                // Receives every multi-character answer, whether graded right, wrong or neither.
                // Only the R and W cases also feed the counters and mark lists.
                List<string> WrongMultiAttemptQues = new List<string>();
                List<string> RightMultiAttemptMarksJson = new List<string>();
                List<string> WrongMultiAttemptMarksJson = new List<string>();
                // attemptcount and notattemptcount split the numbered rows between them.
                // wholedigit and paritaldigit count single-character R and W answers. multiattempt
                // counts multi-character answers graded R or W.
                int attemptcount = 0, notattemptcount = 0, wholedigit = 0, paritaldigit = 0, multiattempt = 0;
                for (int i = 0; i < dataGridViewResult.Rows.Count; i++)
                {
                    var cell = dataGridViewResult.Rows[i].Cells["Ques. No."];

                    // Rows with a blank question number, such as an empty trailing row, are
                    // skipped and take no part in any count or list.
                    if (cell.Value != null && !string.IsNullOrWhiteSpace(cell.Value.ToString()))
                    {
                        string Quesno = dataGridViewResult.Rows[i].Cells["Ques. No."].Value.ToString();
                        string Ansvalue = dataGridViewResult.Rows[i].Cells["Answer"].Value.ToString();
                        // The key is first taken by booklet. When no booklet number was scanned,
                        // it is replaced by the value in column DbAnsKey_A.
                        string AnsKey = GetColumnValueBasedOnBooklate(i, "DbAnsKey");
                        if (string.IsNullOrWhiteSpace(txtScannedBooklate.Text))
                        {
                            AnsKey = dataGridViewResult.Rows[i].Cells["DbAnsKey_A"].Value.ToString();
                        }
                        string Possmark = dataGridViewResult.Rows[i].Cells["Pos. Marks"].Value.ToString();
                        string NegMarks = dataGridViewResult.Rows[i].Cells["Neg. Marks"].Value.ToString();
                        string RWN = dataGridViewResult.Rows[i].Cells["R_W_N"].Value.ToString();

                        // These four lists grow in row order. The later encoders renumber them 1,
                        // 2, 3 by position, so those outputs follow grid order, not the Ques. No.
                        // text.
                        allQuesForJson.Add(Quesno + ":" + Ansvalue);
                        keyForJson.Add(Quesno + ":" + AnsKey);
                        posmarksForJson.Add(Quesno + ":" + Possmark);
                        negmarksForJson.Add(Quesno + ":" + NegMarks);

                        // Only a single space marks an unanswered question. An empty string
                        // differs from " ", so an empty answer would be counted as attempted.
                        if (Ansvalue != " ") //ATTEMPT ANSWERS
                        {
                            attemptcount++;
                        }
                        else //NOT ATTEMPT ANSWERS
                        {
                            notattemptcount++;
                            // int.Parse throws on a non-numeric question number. That aborts the
                            // whole save through the outer catch before anything reaches the
                            // database.
                            MultiAttemptQues.Add(int.Parse(Quesno));
                            decimal qninmarks;
                            // Unanswered questions add their Neg. Marks to NotAttemptedMarks. A
                            // value that will not parse is skipped without error, so "" or "-"
                            // adds nothing.
                            if (decimal.TryParse(NegMarks, out qninmarks))
                            {
                                NotAttemptedMarks += qninmarks;
                            }
                        }
                        // A one-character answer graded R counts as a right answer and one graded
                        // W counts as a wrong one. The blank " " is also one character long, but
                        // it is counted here only if its grade is R or W.
                        if (RWN == "R" && Ansvalue.Length == 1) //WHOLE DIGITS RIGHT ANSWERS
                        {
                            wholedigit++;
                        }
                        else if (RWN == "W" && Ansvalue.Length == 1) //WHOLE DIGITS WRONG ANSWERS
                        {
                            paritaldigit++;
                        }

                        // More than one character means several bubbles were read for the
                        // question, for example "AC". Such an answer is always listed in
                        // WrongMultiAttemptQues, whatever its grade.
                        if (Ansvalue.Length > 1) //MULTIATTEMPT ANSWER ARRAY 
                        {
                            WrongMultiAttemptQues.Add(Quesno + ":" + Ansvalue);
                            if (RWN == "R")
                            {
                                multiattempt++;
                                RAwithoutDigit.Add(Quesno + ":" + Ansvalue);
                                RightMultiAttemptMarksJson.Add(Quesno + ":" + Possmark);

                                decimal maqnmarks;
                                if (decimal.TryParse(Possmark, out maqnmarks))
                                {
                                    // Right multi-mark answers add their positive marks. For
                                    // example, two such questions worth 4 each make
                                    // RightMultiAttemptMarks 8.
                                    RightMultiAttemptMarks += maqnmarks;
                                }
                            }
                            else if (RWN == "W")
                            {
                                multiattempt++;
                                WrongAttemptWithoutDigit.Add(Quesno + ":" + Ansvalue);
                                WrongMultiAttemptMarksJson.Add(Quesno + ":" + NegMarks);

                                decimal waqnmarks;
                                if (decimal.TryParse(NegMarks, out waqnmarks))
                                {
                                    // Wrong multi-mark answers add their negative marks as written
                                    // in the grid. With one such answer at 1,
                                    // WrongMultiAttemptMarks becomes 1.
                                    WrongMultiAttemptMarks += waqnmarks;
                                }
                            }
                        }
                        else
                        {
                            // This compares text, not numbers: a positive mark written "0.00"
                            // fails this test and goes to mpartialdigit instead.
                            if (Possmark == "0")
                            {
                                if (RWN == "W")
                                {
                                    MultiAttemptWithoutDigit.Add(Quesno + ":" + Ansvalue);
                                }
                            }
                            if (Possmark != "0")
                            {
                                mpartialdigit.Add(Quesno + ":" + Ansvalue);
                            }
                        }
                    }
                }
                // With the example totals above, 8 minus 1 gives 3.
                TotalMultiAttemptMarks = RightMultiAttemptMarks - WrongMultiAttemptMarks;
                // Runs after the row tallies and before txtPosMark, txtNagMark,
                // txtTotalMultiAttemptMarks and txtFinalMark are read for the insert and the
                // percentage, so its effect on those boxes is what gets stored.
                FinalCalculation();
                // With an empty grid nothing below runs: no connection is opened and no row or
                // image is stored.
                if (dataGridViewResult.Rows.Count > 0)
                {
                    // Produces text like "3(AC),7(BD)". The trailing comma is trimmed, and an
                    // empty list gives "".
                    StringBuilder rightMultiAttemptArray = new StringBuilder();
                    foreach (var item in RAwithoutDigit)
                    {
                        string[] ra = item.Split(':');
                        rightMultiAttemptArray.Append(ra[0] + "(" + ra[1] + "),");
                    }
                    string allRightData = rightMultiAttemptArray.ToString().TrimEnd(',');

                    StringBuilder wrongMultiAttemptArray = new StringBuilder();
                    foreach (var item in WrongAttemptWithoutDigit)
                    {
                        string[] wa = item.Split(':');
                        wrongMultiAttemptArray.Append(wa[0] + "(" + wa[1] + "),");
                    }
                    string allWrongData = wrongMultiAttemptArray.ToString().TrimEnd(',');

                    // data1 numbers every answer by position and wraps it in brackets. For
                    // example, answers "B", " ", "AC" give "{1[B],2[ ],3[AC]}", and an empty list
                    // gives "{}".
                    StringBuilder rightAttemptArray = new StringBuilder();
                    rightAttemptArray.Append("{");
                    int n = 1;
                    foreach (var item in allQuesForJson)
                    {
                        string[] quesNandSelectValue = item.Split(':');
                        var quesAnshavingValue = quesNandSelectValue[1];
                        if (!string.IsNullOrWhiteSpace(quesAnshavingValue))
                        {
                            // Digits are stripped from the answer before encoding, so only
                            // non-digit characters reach data1.
                            quesAnshavingValue = new string(quesAnshavingValue.Where(c => !char.IsDigit(c)).ToArray());
                            string allattempdataForJson = $"{n}[{quesAnshavingValue}]";
                            rightAttemptArray.Append(allattempdataForJson + ",");
                        }
                        else
                        {
                            rightAttemptArray.Append($"{n}[ ],");
                        }
                        n++;
                    }
                    rightAttemptArray.Append("}");
                    // The final Replace removes the comma left before the closing brace by the
                    // last item.
                    string data1 = rightAttemptArray.ToString().Replace(",}", "}");

                    var builder2 = new StringBuilder();
                    builder2.Append("{");
                    // data2 lists positive marks by position, for example "{1[4],2[4]}". data3
                    // below does the same for negative marks, and both give "{}" when empty.
                    for (int i = 0; i < posmarksForJson.Count; i++)
                    {
                        string[] postivemarks = posmarksForJson[i].Split(':');
                        builder2.Append($"{i + 1}[{postivemarks[1]}],");
                    }
                    string data2 = builder2.ToString().TrimEnd(',') + "}";

                    var builder3 = new StringBuilder();
                    builder3.Append("{");
                    for (int i = 0; i < negmarksForJson.Count; i++)
                    {
                        string[] negmarks = negmarksForJson[i].Split(':');
                        builder3.Append($"{i + 1}[{negmarks[1]}],");
                    }
                    string data3 = builder3.ToString().TrimEnd(',') + "}";

                    StringBuilder rightNvalue = new StringBuilder();
                    foreach (var item in mpartialdigit)
                    {
                        string[] mpd = item.Split(':');
                        rightNvalue.Append(mpd[0] + "(" + mpd[1] + "),");
                    }
                    // data5 and data6 use the same "no(answer)" form as the multi-mark arrays,
                    // over mpartialdigit and MultiAttemptWithoutDigit respectively.
                    string data5 = rightNvalue.ToString().TrimEnd(',');

                    StringBuilder wrongNvalue = new StringBuilder();
                    foreach (var item in MultiAttemptWithoutDigit)
                    {
                        string[] mwn = item.Split(':');
                        wrongNvalue.Append(mwn[0] + "(" + mwn[1] + "),");
                    }
                    string data6 = wrongNvalue.ToString().TrimEnd(',');

                    StringBuilder wrongdata = new StringBuilder();
                    foreach (var item in keyForJson)
                    {
                        string[] wdata = item.Split(':');
                        // Commas inside a key are removed before wrapping, so key "A,C" on
                        // question 5 is stored as "5(AC)".
                        string modifiedValue = wdata[1].Replace(",", "");
                        wrongdata.Append(wdata[0] + "(" + modifiedValue + "),");
                    }
                    string data10 = wrongdata.ToString().TrimEnd(',');

                    var builder = new StringBuilder();
                    builder.Append("{");
                    for (int i = 0; i < keyForJson.Count; i++)
                    {
                        string[] dbValue = keyForJson[i].Split(':');
                        // Only letters survive, numbered by position. Key "A,C" in the third row
                        // becomes "3[AC]", and a key with no letters becomes "3[]".
                        string letter = new string(dbValue[1].Where(char.IsLetter).ToArray());
                        builder.Append($"{i + 1}[{letter}],");
                    }
                    string data11 = builder.ToString().TrimEnd(',') + "}";

                    // data12 is a plain list such as "4,9". data13 to data15 keep the
                    // "Quesno:value" pairs joined by commas, for example "6:AC,8:BD".
                    string data12 = string.Join(",", MultiAttemptQues);
                    string data13 = string.Join(",", WrongMultiAttemptQues);
                    string data14 = string.Join(",", RightMultiAttemptMarksJson);
                    string data15 = string.Join(",", WrongMultiAttemptMarksJson);

                    // The connection is opened only if it is not already open, and the same
                    // connection is then used for all four commands below.
                    DbConnecton();
                    if (connection.State != ConnectionState.Open)
                    {
                        connection.Open();
                    }

                    string InstVal;
                    string ExamVal;

                    // An ExamValue that is empty or "0" falls back to the exam combo box. A null
                    // SelectedValue would throw here and be handled by the outer catch. The
                    // institute id follows the same rule.
                    if (string.IsNullOrEmpty(ExamValue) || ExamValue == "0")
                    {
                        ExamVal = cmbExam.SelectedValue.ToString();
                    }
                    else
                    {
                        ExamVal = ExamValue;
                    }
                    if (string.IsNullOrEmpty(InstValue) || InstValue == "0")
                    {
                        InstVal = cmbInstitute.SelectedValue.ToString();
                    }
                    else
                    {
                        InstVal = InstValue;
                    }

                    string selectOrganizationIdQuery = "SELECT OrganizationId FROM Exam_Master WHERE Eid = @Eid";
                    DbCommand selectOrganizationIdCommand = _dbManager.CreateCommand(selectOrganizationIdQuery, connection);
                    AddParameter(selectOrganizationIdCommand, "@Eid", ExamVal);

                    object result = selectOrganizationIdCommand.ExecuteScalar();
                    // When no exam row matches, ExecuteScalar returns null and OrganizationId
                    // becomes 0.
                    int OrganizationId = result != null ? Convert.ToInt32(result) : 0;

                    // v1 to v39 are the 39 values that the insert below binds before @CRC, in
                    // column order. v40 to v42 add three empty strings, so the checksum list
                    // always has 42 entries.
                    var v1 = ExamVal;
                    var v2 = examName;
                    var v3 = txtRollNo.Text;
                    var v4 = txtSubCode.Text;
                    var v5 = txtBatch.Text;
                    var v6 = txtScannedBooklate.Text;
                    var v7 = txtOMRBarCode.Text;
                    var v8 = txtMoNum.Text;
                    // The four Scan_Other values are replaced by "" when null only for checksum
                    // input. The insert below binds the fields themselves.
                    var v9 = Scan_Other1 ?? string.Empty;
                    var v10 = Scan_Other2 ?? string.Empty;
                    var v11 = Scan_Other3 ?? string.Empty;
                    var v12 = Scan_Other4 ?? string.Empty;
                    var v13 = finalques.ToString();
                    var v14 = data1;
                    var v15 = data2;
                    var v16 = data3;
                    var v17 = data10;
                    var v18 = data11;
                    var v19 = data12;
                    var v20 = data13;
                    var v21 = attemptcount.ToString();
                    var v22 = notattemptcount.ToString();
                    var v23 = multiattempt.ToString();
                    var v24 = NotAttemptedMarks.ToString();
                    var v25 = wholedigit.ToString();
                    var v26 = paritaldigit.ToString();
                    var v27 = data5;
                    var v28 = allRightData;
                    var v29 = data6;
                    var v30 = allWrongData;
                    var v31 = txtPosMark.Text;
                    var v32 = txtNagMark.Text;
                    var v33 = txtTotalMultiAttemptMarks.Text;
                    var v34 = txtFinalMark.Text;
                    var v35 = InstVal;
                    var v36 = OrganizationId.ToString();
                    var v37 = LogUserId;
                    var v38 = Createddate;
                    var v39 = ipAddress;
                    var v40 = "";
                    var v41 = "";
                    var v42 = "";

                    string CRC1 = CrcUtility.CalculateCRC(v1);
                    string CRC2 = CrcUtility.CalculateCRC(v2);
                    string CRC3 = CrcUtility.CalculateCRC(v3);
                    string CRC4 = CrcUtility.CalculateCRC(v4);
                    string CRC5 = CrcUtility.CalculateCRC(v5);
                    string CRC6 = CrcUtility.CalculateCRC(v6);
                    string CRC7 = CrcUtility.CalculateCRC(v7);
                    string CRC8 = CrcUtility.CalculateCRC(v8);
                    string CRC9 = CrcUtility.CalculateCRC(v9 ?? string.Empty);
                    string CRC10 = CrcUtility.CalculateCRC(v10 ?? string.Empty);
                    string CRC11 = CrcUtility.CalculateCRC(v11 ?? string.Empty);
                    string CRC12 = CrcUtility.CalculateCRC(v12 ?? string.Empty);
                    string CRC13 = CrcUtility.CalculateCRC(v13);
                    string CRC14 = CrcUtility.CalculateCRC(v14);
                    string CRC15 = CrcUtility.CalculateCRC(v15);
                    string CRC16 = CrcUtility.CalculateCRC(v16);
                    string CRC17 = CrcUtility.CalculateCRC(v17);
                    string CRC18 = CrcUtility.CalculateCRC(v18);
                    string CRC19 = CrcUtility.CalculateCRC(v19);
                    string CRC20 = CrcUtility.CalculateCRC(v20);
                    string CRC21 = CrcUtility.CalculateCRC(v21);
                    string CRC22 = CrcUtility.CalculateCRC(v22);
                    string CRC23 = CrcUtility.CalculateCRC(v23);
                    string CRC24 = CrcUtility.CalculateCRC(v24);
                    string CRC25 = CrcUtility.CalculateCRC(v25);
                    string CRC26 = CrcUtility.CalculateCRC(v26);
                    string CRC27 = CrcUtility.CalculateCRC(v27);
                    string CRC28 = CrcUtility.CalculateCRC(v28);
                    string CRC29 = CrcUtility.CalculateCRC(v29);
                    string CRC30 = CrcUtility.CalculateCRC(v30);
                    string CRC31 = CrcUtility.CalculateCRC(v31);
                    string CRC32 = CrcUtility.CalculateCRC(v32);
                    string CRC33 = CrcUtility.CalculateCRC(v33);
                    string CRC34 = CrcUtility.CalculateCRC(v34);
                    string CRC35 = CrcUtility.CalculateCRC(v35);
                    string CRC36 = CrcUtility.CalculateCRC(v36);
                    string CRC37 = CrcUtility.CalculateCRC(v37);
                    string CRC38 = CrcUtility.CalculateCRC(v38);
                    string CRC39 = CrcUtility.CalculateCRC(v39);
                    string CRC40 = CrcUtility.CalculateCRC(v40);
                    string CRC41 = CrcUtility.CalculateCRC(v41);
                    string CRC42 = CrcUtility.CalculateCRC(v42);
                    // The 42 checksums are joined in a fixed order. This exact string is both
                    // stored and later used to find the new row, so changing any input or the
                    // order changes the lookup key.
                    string CRC = string.Join(",", new string[]
                    {
                        CRC1, CRC2, CRC3, CRC4, CRC5, CRC6, CRC7, CRC8, CRC9, CRC10, CRC11, CRC12, CRC13, CRC14, CRC15, CRC16, CRC17, CRC18, CRC19, CRC20, CRC21, CRC22, CRC23, CRC24, CRC25, CRC26, CRC27, CRC28, CRC29, CRC30, CRC31, CRC32, CRC33, CRC34, CRC35, CRC36, CRC37, CRC38, CRC39, CRC40, CRC41, CRC42
                    });

                    string insertQuery = @"INSERT INTO OMR_Scanned_Answer (
                                    ExamId,
                                    Exam,
                                    RollNo,
                                    Scanned_Subject_Code,
                                    Batch,
                                    Scan_Booklate,
                                    Scan_OMR_Sheet_Barcode,
                                    Scanned_Mobile_Number,
                                    Scan_Other1,
                                    Scan_Other2,
                                    Scan_Other3,
                                    Scan_Other4,
                                    No_Of_Questions,
                                    All_Attempt_Answer,
                                    Positive_Marks,
                                    Negative_Marks,
                                    Answer_Key,
                                    Answer_Key_WithoutDigit,
                                    Not_Attempt_Questions,
                                    Multi_Attempt_Questions,
                                    Right_MA_Marks,
                                    Wrong_MA_MArks,
                                    Total_Attempt_Questions,
                                    Total_Not_Attempt_Questions,
                                    Total_Multi_Attempt_Questions,
                                    Not_Attempt_Question_Marks,
                                    Total_Right_Answers,
                                    Total_Wrong_Answers,
                                    Right_Answer_Array,
                                    Right_MultiAttempt_Answer_Array,
                                    Wrong_Answer_Array,
                                    Wrong_MultiAttempt_Answer_Array,
                                    Scanned_Total_Positive_Marks,
                                    Scanned_Total_Negative_Marks,
                                    Multi_Attempt_Question_Marks,
                                    Total_Marks,
                                    InstId,
                                    OrganizationId,
                                    Createdby,
                                    CreatedDate,
                                    Created_IP_Last,
                                    CRC)
                                VALUES (
                                    @ExamId,
                                    @Exam,
                                    @RollNo,
                                    @Scanned_Subject_Code,
                                    @Batch,
                                    @Scan_Booklate,
                                    @Scan_OMR_Sheet_Barcode,
                                    @Scanned_Mobile_Number,
                                    @Scan_Other1,
                                    @Scan_Other2,
                                    @Scan_Other3,
                                    @Scan_Other4,
                                    @No_Of_Questions,
                                    @All_Attempt_Answer,
                                    @Positive_Marks,
                                    @Negative_Marks,
                                    @Answer_Key,
                                    @Answer_Key_WithoutDigit,
                                    @Not_Attempt_Questions,
                                    @Multi_Attempt_Questions,
                                    @Right_MA_Marks,
                                    @Wrong_MA_MArks,
                                    @Total_Attempt_Questions,
                                    @Total_Not_Attempt_Questions,
                                    @Total_Multi_Attempt_Questions,
                                    @Not_Attempt_Question_Marks,
                                    @Total_Right_Answers,
                                    @Total_Wrong_Answers,
                                    @Right_Answer_Array,
                                    @Right_MultiAttempt_Answer_Array,
                                    @Wrong_Answer_Array,
                                    @Wrong_MultiAttempt_Answer_Array,
                                    @Scanned_Total_Positive_Marks,
                                    @Scanned_Total_Negative_Marks,
                                    @Multi_Attempt_Question_Marks,
                                    @Total_Marks,
                                    @InstId,
                                    @OrganizationId,
                                    @Createdby,
                                    @CreatedDate,
                                    @Created_IP_Last,
                                    @CRC)";

                    // The command is disposed after the insert and the form updates. The
                    // connection stays open for the image steps.
                    using (DbCommand insertCommand = _dbManager.CreateCommand(insertQuery, connection))
                    {
                        // Add parameters
                        AddParameter(insertCommand, "@ExamId", ExamVal);
                        AddParameter(insertCommand, "@Exam", examName);
                        AddParameter(insertCommand, "@RollNo", txtRollNo.Text);
                        AddParameter(insertCommand, "@Scanned_Subject_Code", txtSubCode.Text);
                        AddParameter(insertCommand, "@Batch", txtBatch.Text);
                        AddParameter(insertCommand, "@Scan_Booklate", txtScannedBooklate.Text);
                        AddParameter(insertCommand, "@Scan_OMR_Sheet_Barcode", txtOMRBarCode.Text);
                        AddParameter(insertCommand, "@Scanned_Mobile_Number", txtMoNum.Text);
                        AddParameter(insertCommand, "@Scan_Other1", Scan_Other1);
                        AddParameter(insertCommand, "@Scan_Other2", Scan_Other2);
                        AddParameter(insertCommand, "@Scan_Other3", Scan_Other3);
                        AddParameter(insertCommand, "@Scan_Other4", Scan_Other4);
                        AddParameter(insertCommand, "@No_Of_Questions", finalques);
                        AddParameter(insertCommand, "@All_Attempt_Answer", data1);
                        AddParameter(insertCommand, "@Positive_Marks", data2);
                        AddParameter(insertCommand, "@Negative_Marks", data3);
                        AddParameter(insertCommand, "@Answer_Key", data10);
                        AddParameter(insertCommand, "@Answer_Key_WithoutDigit", data11);
                        AddParameter(insertCommand, "@Not_Attempt_Questions", data12);
                        AddParameter(insertCommand, "@Multi_Attempt_Questions", data13);
                        AddParameter(insertCommand, "@Right_MA_Marks", data14);
                        AddParameter(insertCommand, "@Wrong_MA_MArks", data15);
                        // Counts and NotAttemptedMarks are bound as numbers. The four mark boxes
                        // that follow are bound as the text currently shown on the form.
                        AddParameter(insertCommand, "@Total_Attempt_Questions", attemptcount);
                        AddParameter(insertCommand, "@Total_Not_Attempt_Questions", notattemptcount);
                        AddParameter(insertCommand, "@Total_Multi_Attempt_Questions", multiattempt);
                        AddParameter(insertCommand, "@Not_Attempt_Question_Marks", NotAttemptedMarks);
                        AddParameter(insertCommand, "@Total_Right_Answers", wholedigit);
                        AddParameter(insertCommand, "@Total_Wrong_Answers", paritaldigit);
                        AddParameter(insertCommand, "@Right_Answer_Array", data5);
                        AddParameter(insertCommand, "@Right_MultiAttempt_Answer_Array", allRightData);
                        AddParameter(insertCommand, "@Wrong_Answer_Array", data6);
                        AddParameter(insertCommand, "@Wrong_MultiAttempt_Answer_Array", allWrongData);
                        AddParameter(insertCommand, "@Scanned_Total_Positive_Marks", txtPosMark.Text);
                        AddParameter(insertCommand, "@Scanned_Total_Negative_Marks", txtNagMark.Text);
                        AddParameter(insertCommand, "@Multi_Attempt_Question_Marks", txtTotalMultiAttemptMarks.Text);
                        AddParameter(insertCommand, "@Total_Marks", txtFinalMark.Text);
                        AddParameter(insertCommand, "@InstId", InstVal);
                        AddParameter(insertCommand, "@OrganizationId", OrganizationId);
                        AddParameter(insertCommand, "@Createdby", LogUserId);
                        AddParameter(insertCommand, "@CreatedDate", Createddate);
                        AddParameter(insertCommand, "@Created_IP_Last", ipAddress);
                        AddParameter(insertCommand, "@CRC", CRC);
                        insertCommand.ExecuteNonQuery();


                        // After a successful insert, the form shows the unanswered and multi-mark
                        // counts from this sheet.
                        txtNA.Text = notattemptcount.ToString();
                        txtMA.Text = multiattempt.ToString();

                        decimal TotalMarksVal, FinalMarkVal;
                        // The percentage is final mark over total mark times 100, formatted to two
                        // places: 45 out of 60 shows "75.00%". A total of zero or less shows
                        // "N/A", and a box that will not parse shows "Invalid input".
                        if (decimal.TryParse(txtTotMark.Text, out TotalMarksVal) &&
                            decimal.TryParse(txtFinalMark.Text, out FinalMarkVal))
                        {
                            if (TotalMarksVal > 0)
                            {
                                decimal PercentageVal = (FinalMarkVal / TotalMarksVal) * 100;
                                txtPer.Text = PercentageVal.ToString("F2") + "%";
                            }
                            else
                            {
                                txtPer.Text = "N/A";
                            }
                        }
                        else
                        {
                            txtPer.Text = "Invalid input";
                        }
                        if (NotAttemptedMarks != 0 || RightMultiAttemptMarks != 0 || WrongMultiAttemptMarks != 0 || TotalMultiAttemptMarks != 0)
                        {
                            NotAttemptedMarks = 0;
                            RightMultiAttemptMarks = 0;
                            WrongMultiAttemptMarks = 0;
                            TotalMultiAttemptMarks = 0;
                        }
                    }

                    byte[] imageBytes = null;

                    // With no image loaded, imageBytes stays null and that null is what gets bound
                    // for OMR_Sheet_Image.
                    if (pictureBox1.Image != null)
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // The image is always re-encoded as JPEG, whatever format it was
                            // loaded from, which matches the fixed Image_Type below.
                            pictureBox1.Image.Save(ms, ImageFormat.Jpeg);
                            imageBytes = ms.ToArray();
                        }
                    }
                    // Remains 0 when the reader returns no rows.
                    int StudentId = 0;
                    // The Stud_Id of the row just inserted is read back by its checksum so the
                    // image row links to that record.
                    string Ques = "select MAX(Stud_Id) AS [Stud_Id] from OMR_Scanned_Answer WHERE CRC = @CRC ORDER by Stud_Id";
                    DbCommand Quecommand = _dbManager.CreateCommand(Ques, connection);
                    AddParameter(Quecommand, "@CRC", CRC);
                    DbDataReader reader1 = _dbManager.CreateDataReader(Quecommand);
                    // The reader is closed on both paths before the next command runs, so no open
                    // reader is left on the shared connection when the image insert executes.
                    if (reader1.HasRows)
                    {
                        reader1.Read();
                        StudentId = Convert.ToInt32(reader1["Stud_Id"].ToString());
                        reader1.Close();
                    }
                    else
                    {
                        reader1.Close();
                    }

                    // Insert the scanned sheet image into the database
                    string insertQuery1 = @"INSERT INTO OMR_Scanned_Image (
                                        InstId,
                                        OrgId,
                                        ExamId,
                                        StudId,
                                        OMR_Sheet_Image,
                                        Image_Type,
                                        CreatedBy,
                                        Created_Date,
                                        Created_IP_Last)
                                    VALUES (
                                        @InstId,
                                        @OrgId,
                                        @ExamId,
                                        @StudId,
                                        @OMR_Sheet_Image,
                                        @Image_Type,
                                        @CreatedBy,
                                        @Created_Date,
                                        @Created_IP_Last)";

                    using (DbCommand insertCommand = _dbManager.CreateCommand(insertQuery1, connection))
                    {
                        // Add parameters
                        if (string.IsNullOrEmpty(InstValue) || InstValue == "0")
                        {
                            // The institute and exam ids are chosen by the same empty-or-"0" rule
                            // as InstVal and ExamVal. The fallback here binds the combo box
                            // SelectedValue object directly rather than its string form.
                            AddParameter(insertCommand, "@InstId", cmbInstitute.SelectedValue);
                        }
                        else
                        {
                            AddParameter(insertCommand, "@InstId", InstValue);
                        }
                        AddParameter(insertCommand, "@OrgId", OrganizationId);
                        if (string.IsNullOrEmpty(ExamValue) || ExamValue == "0")
                        {
                            AddParameter(insertCommand, "@ExamId", cmbExam.SelectedValue);
                        }
                        else
                        {
                            AddParameter(insertCommand, "@ExamId", ExamValue);
                        }
                        // Links the image to the answer row found through the checksum string.
                        AddParameter(insertCommand, "@StudId", StudentId);
                        AddParameter(insertCommand, "@OMR_Sheet_Image", imageBytes);
                        AddParameter(insertCommand, "@Image_Type", "JPEG");
                        AddParameter(insertCommand, "@CreatedBy", LogUserId);
                        AddParameter(insertCommand, "@Created_Date", Createddate);
                        AddParameter(insertCommand, "@Created_IP_Last", ipAddress);

                        // Execute the insert query
                        insertCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the save is logged with the method name and form, not rethrown,
                // and the user is told that this sheet's result, or its image, was not saved.
                string methodName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // The log receives ex.ToString(), which includes the stack trace. The message box
                // shows only ex.Message. If the failure happens after the first insert, the answer
                // row is already stored without its image.
                LogError("An error occurred" + ex.ToString(), methodName, FormName, lineNumber);
                MessageBox.Show("The result of this sheet was not saved completely. " + ex.Message, "Save Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
