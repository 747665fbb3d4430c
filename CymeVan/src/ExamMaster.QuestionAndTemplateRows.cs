/*
 * Writes the per-question rows of an exam into Generate_Exam and the per-question field-option
 * rows into Template_Child, for both a first save and later updates, and adds a grid empty-cell
 * check and a multi-select combo box control. The row writers share the form's open connection,
 * ExamId, LogUserId, ipAddress, institute combo, option-count box and nine option checkboxes. They
 * also share one AuditCrcValues set passed by ref. Each question gets a "Block n" label computed
 * from its number and the block size, and every Generate_Exam row carries a comma-joined list of
 * eighteen checksums. On update, GenerateSectionIdExamId probes the last question of a range to
 * decide whether to update existing rows or insert new ones. InsertExamQuestionDetails and
 * InsertTemplateDetails never open the connection themselves, so the caller must have it open
 * first.
 */
using MetroFramework.Controls;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;


namespace CymeVan
{
    public partial class ExamMaster : Form
    {
        /// <summary>
        /// Returns true at the first cell whose Value is null or whose text is exactly empty;
        /// whitespace such as " " counts as filled. A grid with no rows returns false. If the grid
        /// shows its add-row, that row is also in Rows and its null cells make the result true.
        /// </summary>
        internal static bool HasEmptyCell(DataGridView dgv)
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    // null or empty
                    if (cell.Value == null || cell.Value.ToString() == "")
                    {
                        return true; // found empty
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Inserts one Generate_Exam row for each question from fromQuestion to toQuestion
        /// inclusive; if fromQuestion is greater than toQuestion the loop never runs. The exam id
        /// comes from rung.ExamID, and the connection must already be open because this method does
        /// not open it.
        /// </summary>
        private void InsertExamQuestionDetails(int fromQuestion, int toQuestion, int blockSize, int sectionId, decimal marksPerQuestion, string negativeMarks, string booklate, ref AuditCrcValues rung)
        {

            // Sr_No restarts at 1 on every call, so a range of 51 to 60 is written with Sr_No 1
            // through 10 while QueNo keeps 51 through 60.
            int quesSrNo = 1;

            for (int quesNo = fromQuestion; quesNo <= toQuestion; quesNo++)
            {
                // Integer division groups questions into blocks of blockSize: with blockSize 25,
                // question 25 gives (24/25)+1 = 1 and question 26 gives (25/25)+1 = 2, so "Block
                // 2". A blockSize of 0 throws DivideByZeroException before any row of the range is
                // written.
                int blockNumber = ((quesNo - 1) / blockSize) + 1;
                string blockValue = "Block " + blockNumber;

                string QSrNoCrc = CrcUtility.CalculateCRC(quesSrNo.ToString());
                string QueNoCrc = CrcUtility.CalculateCRC(quesNo.ToString());
                string marksCrc = CrcUtility.CalculateCRC(marksPerQuestion.ToString());
                string negMarksCrc = CrcUtility.CalculateCRC(negativeMarks);
                string optionPerQueCrc = CrcUtility.CalculateCRC(nudOptionPerQue.Text);
                // The sixth checksum is taken over empty text rather than over any column written
                // below.
                string seccCrc = CrcUtility.CalculateCRC("");
                string examIdCrc = CrcUtility.CalculateCRC(rung.ExamID.ToString());
                string sectionCrc = CrcUtility.CalculateCRC(sectionId.ToString());
                string booklateCrc = CrcUtility.CalculateCRC(booklate);
                string blockCrc = CrcUtility.CalculateCRC(blockValue);

                // The first ten entries are computed per row and the last eight are the shared
                // audit checksums from rung. This same order of eighteen entries is used in every
                // Generate_Exam writer here.
                string crc = string.Join(",",
                                             QSrNoCrc,
                                             QueNoCrc,
                                             marksCrc,
                                             negMarksCrc,
                                             optionPerQueCrc,
                                             seccCrc,
                                             examIdCrc,
                                             sectionCrc,
                                             booklateCrc,
                                             blockCrc,
                                             rung.InstidCrc,
                                             rung.orgCrc,
                                             rung.logUserIdCrc,
                                             rung.dateCrc,
                                             rung.ipCrc,
                                             rung.updateByCrc,
                                             rung.updateDateCrc,
                                             rung.updatedIpLastCrc
                                             );


                string InsertEXQueDetails = @"INSERT INTO Generate_Exam(Sr_No, QueNo, Marks, NegativeMarks, 
                                      OptionPerQue, InstId, ExamId, SectionId, Booklate, Createdby, 
                                      CreatedDate, OrganizationId, Block,Created_IP_Last,CRC)
                                      VALUES (@Srno, @QueNo, @Mark, @NegMark, @OPQue, @InstId, 
                                      @ExId, @SectionID, @Booklate, @Cby, @Created, @OrgId, @BlockNumber,@Created_IP_Last,@CRC)";

                // A fresh command is built each iteration, so parameters never carry over from the
                // previous question.
                DbCommand InsertEx = _dbManager.CreateCommand(InsertEXQueDetails, connection);


                AddParameter(InsertEx, "@Srno", quesSrNo);
                AddParameter(InsertEx, "@QueNo", quesNo);
                AddParameter(InsertEx, "@Mark", marksPerQuestion);
                AddParameter(InsertEx, "@NegMark", negativeMarks);
                AddParameter(InsertEx, "@OPQue", nudOptionPerQue.Text);
                // SelectedValue is passed as whatever object the combo holds, so the institute
                // must be selected before saving.
                AddParameter(InsertEx, "@InstId", cmbInstitute.SelectedValue);
                AddParameter(InsertEx, "@ExId", rung.ExamID);
                AddParameter(InsertEx, "@SectionID", sectionId);
                AddParameter(InsertEx, "@Booklate", booklate);
                AddParameter(InsertEx, "@Cby", LogUserId);
                AddParameter(InsertEx, "@Created", rung.date);
                AddParameter(InsertEx, "@OrgId", rung.orgIdInstWise);
                AddParameter(InsertEx, "@BlockNumber", blockValue);
                AddParameter(InsertEx, "@Created_IP_Last", ipAddress);
                AddParameter(InsertEx, "@CRC", crc);
                // Rows are executed one at a time. Nothing here catches an exception, so a failure
                // propagates to the caller after the rows already executed.
                InsertEx.ExecuteNonQuery();

                quesSrNo++;
            }
        }

        /// <summary>
        /// Inserts one Template_Child row per question in the range, each stamped with rung.ExamID,
        /// label "N.A", Delete_Status 0 and the block label in BlockId. Like
        /// InsertExamQuestionDetails, it expects the connection to be open already.
        /// </summary>
        private void InsertTemplateDetails(int fromQuestion, int toQuestion, int blockSize, ref AuditCrcValues rung)
        {

            int quesSrNo = 1;

            for (int quesNo = fromQuestion; quesNo <= toQuestion; quesNo++)
            {
                int blockNumber = ((quesNo - 1) / blockSize) + 1;
                string blockValue = "Block " + blockNumber;
                string label = "N.A";

                string InsertTemplate = @"INSERT INTO Template_Child
                                        (Other_Details_Label, OrganizationId, Created_By, Created_Date, 
                                         Delete_Status, ExamId, Ques_No, Capture_Roll_No, Subject_Code, 
                                         Paper_Type, OMR_Barcode, Mobile_Number, Other1, Other2, 
                                         Other3, Other4, BlockId,Created_IP_Last) 
                                        VALUES (@Other_Details_Label, @OrgId, @Cby, @Created, 
                                        0, @ExamId, @Ques_No, @Chk1, @Chk2, @Chk3, @Chk4, 
                                        @Chk5, @Chk6, @Chk7, @Chk8, @Chk9, @BlockNumber,@Created_IP_Last)";

                DbCommand Inserttemp = _dbManager.CreateCommand(InsertTemplate, connection);

                AddParameter(Inserttemp, "@OrgId", rung.orgIdInstWise);
                AddParameter(Inserttemp, "@Cby", LogUserId);
                AddParameter(Inserttemp, "@Created", rung.date);
                AddParameter(Inserttemp, "@ExamId", rung.ExamID);
                AddParameter(Inserttemp, "@Ques_No", quesNo);
                AddParameter(Inserttemp, "@Other_Details_Label", label);
                // checkBox1 to checkBox9 map in order to Capture_Roll_No, Subject_Code,
                // Paper_Type, OMR_Barcode, Mobile_Number and Other1 to Other4, stored as 1 or 0.
                // The same form state is written to every question in the range.
                AddParameter(Inserttemp, "@Chk1", checkBox1.Checked ? 1 : 0);
                AddParameter(Inserttemp, "@Chk2", checkBox2.Checked ? 1 : 0);
                AddParameter(Inserttemp, "@Chk3", checkBox3.Checked ? 1 : 0);
                AddParameter(Inserttemp, "@Chk4", checkBox4.Checked ? 1 : 0);
                AddParameter(Inserttemp, "@Chk5", checkBox5.Checked ? 1 : 0);
                AddParameter(Inserttemp, "@Chk6", checkBox6.Checked ? 1 : 0);
                AddParameter(Inserttemp, "@Chk7", checkBox7.Checked ? 1 : 0);
                AddParameter(Inserttemp, "@Chk8", checkBox8.Checked ? 1 : 0);
                AddParameter(Inserttemp, "@Chk9", checkBox9.Checked ? 1 : 0);
                AddParameter(Inserttemp, "@BlockNumber", blockValue);
                AddParameter(Inserttemp, "@Created_IP_Last", ipAddress);


                Inserttemp.ExecuteNonQuery();

                quesSrNo++;
            }
        }

        /// <summary>
        /// Applies the same null-or-empty-text test as HasEmptyCell and gives the same result for
        /// the same grid.
        /// </summary>
        internal static bool HasEmptyCellValue(DataGridView dgv)
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    // null or empty
                    if (cell.Value == null || cell.Value.ToString() == "")
                    {
                        return true; // found empty
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Rewrites existing Generate_Exam rows for the range. Each row is matched by question
        /// number, institute, the form's ExamId, booklet, organization, block label and
        /// DeleteStatus 0, and a question with no matching row is updated zero times without error.
        /// </summary>
        private void UpdateExamQuestionDetails(int fromQuestion, int toQuestion, int blockSize, int sectionId, decimal marksPerQuestion, string negativeMarks, string booklate, ref AuditCrcValues rung)
        {
            // DbConnecton runs first, and the state check then opens the connection only if it is
            // not already open.
            DbConnecton();
            if (connection.State != ConnectionState.Open) { connection.Open(); }
            int quesSrNo = 1;

            for (int quesNo = fromQuestion; quesNo <= toQuestion; quesNo++)
            {
                // Block is part of the WHERE clause, so blockSize must match the value used at
                // insert time. Question 30 stored as "Block 2" with size 25 computes "Block 3"
                // with size 10 and matches nothing.
                int blockNumber = ((quesNo - 1) / blockSize) + 1;
                string blockValue = "Block " + blockNumber;

                string QSrNoCrc = CrcUtility.CalculateCRC(quesSrNo.ToString());
                string QueNoCrc = CrcUtility.CalculateCRC(quesNo.ToString());
                string marksCrc = CrcUtility.CalculateCRC(marksPerQuestion.ToString());
                string negMarksCrc = CrcUtility.CalculateCRC(negativeMarks);
                string optionPerQueCrc = CrcUtility.CalculateCRC(nudOptionPerQue.Text);
                string seccCrc = CrcUtility.CalculateCRC("");
                // The exam id checksum uses the form's ExamId field, matching the @ExId filter
                // below, instead of rung.ExamID used by the first insert.
                string examIdCrc = CrcUtility.CalculateCRC(ExamId.ToString());
                string sectionCrc = CrcUtility.CalculateCRC(sectionId.ToString());
                string booklateCrc = CrcUtility.CalculateCRC(booklate);
                string blockCrc = CrcUtility.CalculateCRC(blockValue);

                string crc = string.Join(",",
                                             QSrNoCrc,
                                             QueNoCrc,
                                             marksCrc,
                                             negMarksCrc,
                                             optionPerQueCrc,
                                             seccCrc,
                                             examIdCrc,
                                             sectionCrc,
                                             booklateCrc,
                                             blockCrc,
                                             rung.InstidCrc,
                                             rung.orgCrc,
                                             rung.logUserIdCrc,
                                             rung.dateCrc,
                                             rung.ipCrc,
                                             rung.updateByCrc,
                                             rung.updateDateCrc,
                                             rung.updatedIpLastCrc
                                             );

                // Only SectionId, OptionPerQue, the update audit columns and CRC change. The CRC
                // is still recomputed from the marks and negative marks passed in.
                string sql = @"UPDATE Generate_Exam 
                                            SET SectionId = @SectionID,OptionPerQue = @OptionPerQue,
                                                UpdatedBy = @Uby, UpdatedDate = @Updated,Updated_IP_Last = @Updated_IP_Last,CRC = @CRC
                                            WHERE QueNo = @QueNo AND InstId = @InstId 
                                                AND ExamId = @ExId AND Booklate = @Booklate 
                                                AND OrganizationId = @OrgId AND Block = @BlockNumber AND DeleteStatus = 0";

                DbCommand cmd = _dbManager.CreateCommand(sql, connection);
                AddParameter(cmd, "@SectionID", sectionId);
                AddParameter(cmd, "@OptionPerQue", nudOptionPerQue.Text);
                AddParameter(cmd, "@Uby", LogUserId);
                // rung.date serves as the update timestamp here, just as it serves as the creation
                // timestamp in the insert methods.
                AddParameter(cmd, "@Updated", rung.date);
                AddParameter(cmd, "@Updated_IP_Last", ipAddress);
                AddParameter(cmd, "@QueNo", quesNo);
                AddParameter(cmd, "@InstId", cmbInstitute.SelectedValue);
                AddParameter(cmd, "@ExId", ExamId);
                AddParameter(cmd, "@Booklate", booklate);
                AddParameter(cmd, "@OrgId", rung.orgIdInstWise);
                AddParameter(cmd, "@BlockNumber", blockValue);
                AddParameter(cmd, "@CRC", crc);
                cmd.ExecuteNonQuery();

                quesSrNo++;
            }

        }

        /// <summary>
        /// Update-mode step for a section whose questions already exist: a paper series that
        /// already has rows for this exam is re-pointed to the new section id, and a series ticked
        /// since the last save (no rows yet) gets its rows appended.
        /// </summary>
        private void GenerateSectionIdExamId(int fromQuestion, int toQuestion, int blockSize, int sectionId, decimal marksPerQuestion, string negativeMarks, string booklate, ref AuditCrcValues rung)
        {
            DbConnecton();
            if (connection.State != ConnectionState.Open) { connection.Open(); }
            // Counts live rows of this exam and booklet at a single question number.
            DbCommand cmd = _dbManager.CreateCommand(@"SELECT COUNT(*) FROM Generate_Exam
                                WHERE ExamId = @ExId AND QueNo = @QueNo AND Booklate = @Booklate AND DeleteStatus = 0", connection);
            AddParameter(cmd, "@ExId", ExamId);
            // Only toQuestion is probed, and the whole range takes one branch. For questions 41 to
            // 60, a live row at question 60 sends all twenty questions to the update, and none
            // sends all twenty to the insert.
            AddParameter(cmd, "@QueNo", toQuestion);
            AddParameter(cmd, "@Booklate", booklate);
            if (Convert.ToInt32(cmd.ExecuteScalar()) > 0)
            {
                UpdateExamQuestionDetails(fromQuestion, toQuestion, blockSize, sectionId, marksPerQuestion, negativeMarks, booklate, ref rung);
            }
            else
            {
                UpdateContinueExamQuestionDetails(fromQuestion, toQuestion, blockSize, sectionId, marksPerQuestion, negativeMarks, booklate, ref rung);
            }
        }

        /// <summary>
        /// Same per-row values, checksum order and columns as InsertExamQuestionDetails, but it
        /// opens the connection itself and uses the form's ExamId field as the exam id. This lets
        /// rows be added to an exam saved earlier.
        /// </summary>
        private void UpdateContinueExamQuestionDetails(int fromQuestion, int toQuestion, int blockSize, int sectionId, decimal marksPerQuestion, string negativeMarks, string booklate, ref AuditCrcValues rung)
        {
            DbConnecton();
            if (connection.State != ConnectionState.Open) { connection.Open(); }
            // Sr_No again starts at 1 for this range rather than continuing from rows already
            // stored.
            int quesSrNo = 1;

            for (int quesNo = fromQuestion; quesNo <= toQuestion; quesNo++)
            {
                int blockNumber = ((quesNo - 1) / blockSize) + 1;
                string blockValue = "Block " + blockNumber;

                string QSrNoCrc = CrcUtility.CalculateCRC(quesSrNo.ToString());
                string QueNoCrc = CrcUtility.CalculateCRC(quesNo.ToString());
                string marksCrc = CrcUtility.CalculateCRC(marksPerQuestion.ToString());
                string negMarksCrc = CrcUtility.CalculateCRC(negativeMarks);
                string optionPerQueCrc = CrcUtility.CalculateCRC(nudOptionPerQue.Text);
                string seccCrc = CrcUtility.CalculateCRC("");
                string examIdCrc = CrcUtility.CalculateCRC(ExamId.ToString());
                string sectionCrc = CrcUtility.CalculateCRC(sectionId.ToString());
                string booklateCrc = CrcUtility.CalculateCRC(booklate);
                string blockCrc = CrcUtility.CalculateCRC(blockValue);

                string crc = string.Join(",",
                                             QSrNoCrc,
                                             QueNoCrc,
                                             marksCrc,
                                             negMarksCrc,
                                             optionPerQueCrc,
                                             seccCrc,
                                             examIdCrc,
                                             sectionCrc,
                                             booklateCrc,
                                             blockCrc,
                                             rung.InstidCrc,
                                             rung.orgCrc,
                                             rung.logUserIdCrc,
                                             rung.dateCrc,
                                             rung.ipCrc,
                                             rung.updateByCrc,
                                             rung.updateDateCrc,
                                             rung.updatedIpLastCrc
                                             );

                string InsertEXQueDetails = @"INSERT INTO Generate_Exam(Sr_No, QueNo, Marks, NegativeMarks, 
                                      OptionPerQue, InstId, ExamId, SectionId, Booklate, Createdby, 
                                      CreatedDate, OrganizationId, Block,Created_IP_Last,CRC)
                                      VALUES (@Srno, @QueNo, @Mark, @NegMark, @OPQue, @InstId, 
                                      @ExId, @SectionID, @Booklate, @Cby, @Created, @OrgId, @BlockNumber,@Created_IP_Last,@CRC)";

                DbCommand InsertEx = _dbManager.CreateCommand(InsertEXQueDetails, connection);

                AddParameter(InsertEx, "@Srno", quesSrNo);
                AddParameter(InsertEx, "@QueNo", quesNo);
                AddParameter(InsertEx, "@Mark", marksPerQuestion);
                AddParameter(InsertEx, "@NegMark", negativeMarks);
                AddParameter(InsertEx, "@OPQue", nudOptionPerQue.Text);
                AddParameter(InsertEx, "@InstId", cmbInstitute.SelectedValue);
                AddParameter(InsertEx, "@ExId", ExamId);
                AddParameter(InsertEx, "@SectionID", sectionId);
                AddParameter(InsertEx, "@Booklate", booklate);
                AddParameter(InsertEx, "@Cby", LogUserId);
                AddParameter(InsertEx, "@Created", rung.date);
                AddParameter(InsertEx, "@OrgId", rung.orgIdInstWise);
                AddParameter(InsertEx, "@BlockNumber", blockValue);
                AddParameter(InsertEx, "@Created_IP_Last", ipAddress);
                AddParameter(InsertEx, "@CRC", crc);
                InsertEx.ExecuteNonQuery();
                

                quesSrNo++;
            }
        }
        /// <summary>
        /// Same rows as InsertTemplateDetails, but it opens the connection itself and stamps the
        /// form's ExamId instead of rung.ExamID.
        /// </summary>
        private void InsertContinueTemplateDetails(int fromQuestion, int toQuestion, int blockSize, ref AuditCrcValues rung)
        {
            DbConnecton();
            if (connection.State != ConnectionState.Open) { connection.Open(); }
            int quesSrNo = 1;

            for (int quesNo = fromQuestion; quesNo <= toQuestion; quesNo++)
            {
                int blockNumber = ((quesNo - 1) / blockSize) + 1;
                string blockValue = "Block " + blockNumber;
                string label = "N.A";

                string InsertTemplate = @"INSERT INTO Template_Child
                                        (Other_Details_Label, OrganizationId, Created_By, Created_Date, 
                                         Delete_Status, ExamId, Ques_No, Capture_Roll_No, Subject_Code, 
                                         Paper_Type, OMR_Barcode, Mobile_Number, Other1, Other2, 
                                         Other3, Other4, BlockId,Created_IP_Last) 
                                        VALUES (@Other_Details_Label, @OrgId, @Cby, @Created, 
                                        0, @ExamId, @Ques_No, @Chk1, @Chk2, @Chk3, @Chk4, 
                                        @Chk5, @Chk6, @Chk7, @Chk8, @Chk9, @BlockNumber,@Created_IP_Last)";

                DbCommand Inserttemp = _dbManager.CreateCommand(InsertTemplate, connection);

                AddParameter(Inserttemp, "@OrgId", rung.orgIdInstWise);
                AddParameter(Inserttemp, "@Cby", LogUserId);
                AddParameter(Inserttemp, "@Created", rung.date);
                AddParameter(Inserttemp, "@ExamId", ExamId);
                AddParameter(Inserttemp, "@Ques_No", quesNo);
                AddParameter(Inserttemp, "@Other_Details_Label", label);
                AddParameter(Inserttemp, "@Chk1", checkBox1.Checked ? 1 : 0);
                AddParameter(Inserttemp, "@Chk2", checkBox2.Checked ? 1 : 0);
                AddParameter(Inserttemp, "@Chk3", checkBox3.Checked ? 1 : 0);
                AddParameter(Inserttemp, "@Chk4", checkBox4.Checked ? 1 : 0);
                AddParameter(Inserttemp, "@Chk5", checkBox5.Checked ? 1 : 0);
                AddParameter(Inserttemp, "@Chk6", checkBox6.Checked ? 1 : 0);
                AddParameter(Inserttemp, "@Chk7", checkBox7.Checked ? 1 : 0);
                AddParameter(Inserttemp, "@Chk8", checkBox8.Checked ? 1 : 0);
                AddParameter(Inserttemp, "@Chk9", checkBox9.Checked ? 1 : 0);
                AddParameter(Inserttemp, "@BlockNumber", blockValue);
                AddParameter(Inserttemp, "@Created_IP_Last", ipAddress);
                Inserttemp.ExecuteNonQuery();
                
                quesSrNo++;
            }
        }

        /// <summary>
        /// Runs only when ExamId is positive, and otherwise does nothing. It inserts nine
        /// Template_Child rows, one per caption of label19 to label27, with the current checkbox
        /// flags and no Ques_No or BlockId.
        /// </summary>
        private void UpdateTemplateDetails(ref AuditCrcValues rung) // Template Details
        {
            if (ExamId > 0)
            {
                

                try
                {
                    // The array order fixes which caption is written first: label19 first and
                    // label27 last.
                    Label[] labels = { label19, label20, label21, label22, label23, label24, label25, label26, label27 };

                    for (int i = 0; i < labels.Length; i++)
                    {
                        string label = labels[i].Text;


                        // Opening inside the loop reopens the connection if it was closed on any
                        // pass.
                        if (connection.State != ConnectionState.Open) { connection.Open(); }


                        string InsertTemplate = @"INSERT INTO Template_Child(Other_Details_Label,
                                                                                Created_By,
                                                                                Created_Date,
                                                                                Delete_Status,
                                                                                ExamId,
                                                                                OrganizationId,
                                                                                Capture_Roll_No,
                                                                                Subject_Code,
                                                                                Paper_Type,
                                                                                OMR_Barcode,
                                                                                Mobile_Number,
                                                                                Other1,
                                                                                Other2,
                                                                                Other3,
                                                                                Other4,Created_IP_Last)
                                                                         VALUES(@Other_Details_Label,
                                                                                @Cby,@Created, 
                                                                                0,@ExamId,
                                                                                @OrgId,@Chk1,
                                                                                @Chk2,@Chk3,
                                                                                @Chk4,@Chk5,
                                                                                @Chk6,@Chk7,
                                                                                @Chk8,@Chk9,@Created_IP_Last)";
                        DbCommand cmd = _dbManager.CreateCommand(InsertTemplate, connection);
                        AddParameter(cmd, "@Cby", LogUserId);
                        AddParameter(cmd, "@Created", rung.date);
                        AddParameter(cmd, "@ExamId", ExamId);
                        AddParameter(cmd, "@OrgId", rung.orgIdInstWise);

                        AddParameter(cmd, "@Other_Details_Label", label);
                        AddParameter(cmd, "@Chk1", checkBox1.Checked ? 1 : 0);
                        AddParameter(cmd, "@Chk2", checkBox2.Checked ? 1 : 0);
                        AddParameter(cmd, "@Chk3", checkBox3.Checked ? 1 : 0);
                        AddParameter(cmd, "@Chk4", checkBox4.Checked ? 1 : 0);
                        AddParameter(cmd, "@Chk5", checkBox5.Checked ? 1 : 0);
                        AddParameter(cmd, "@Chk6", checkBox6.Checked ? 1 : 0);
                        AddParameter(cmd, "@Chk7", checkBox7.Checked ? 1 : 0);
                        AddParameter(cmd, "@Chk8", checkBox8.Checked ? 1 : 0);
                        AddParameter(cmd, "@Chk9", checkBox9.Checked ? 1 : 0);

                        AddParameter(cmd, "@Created_IP_Last", ipAddress);

                        // A failed insert jumps to the catch, so the labels after it are not
                        // written.
                        cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged with method name, line and form name and not rethrown,
                    // so the caller carries on as if the template rows were saved.
                    var methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                    var lineNumber = GetCurrentLineNumber();
                    LogError(ex.Message, methodName, FormName, lineNumber);

                }
            }
        }

        /// <summary>
        /// Sets the nine flag columns and Updated_IP_Last on every Template_Child row of the form's
        /// ExamId. That covers both per-question rows and label rows, whatever their Delete_Status.
        /// </summary>
        private void inUp()
        {
            if (connection.State != ConnectionState.Open) { connection.Open(); }

            string sql = @"UPDATE Template_Child
                                                SET Capture_Roll_No = @Chk1,
                                                Subject_Code = @Chk2,
                                                Paper_Type = @Chk3,
                                                OMR_Barcode = @Chk4,
                                                Mobile_Number = @Chk5,
                                                Other1 = @Chk6,
                                                Other2 = @Chk7,
                                                Other3 = @Chk8,
                                                Other4 = @Chk9,
                                                Updated_IP_Last = @Updated_IP_Last
                                                WHERE ExamId = @Eid";


            DbCommand cmd = _dbManager.CreateCommand(sql, connection);
            AddParameter(cmd, "@Eid", ExamId);
            AddParameter(cmd, "@Chk1", checkBox1.Checked ? 1 : 0);
            AddParameter(cmd, "@Chk2", checkBox2.Checked ? 1 : 0);
            AddParameter(cmd, "@Chk3", checkBox3.Checked ? 1 : 0);
            AddParameter(cmd, "@Chk4", checkBox4.Checked ? 1 : 0);
            AddParameter(cmd, "@Chk5", checkBox5.Checked ? 1 : 0);
            AddParameter(cmd, "@Chk6", checkBox6.Checked ? 1 : 0);
            AddParameter(cmd, "@Chk7", checkBox7.Checked ? 1 : 0);
            AddParameter(cmd, "@Chk8", checkBox8.Checked ? 1 : 0);
            AddParameter(cmd, "@Chk9", checkBox9.Checked ? 1 : 0);
            AddParameter(cmd, "@Updated_IP_Last", ipAddress);

            cmd.ExecuteNonQuery();

            // The connection is closed afterwards, so any later writer must reopen it; the other
            // methods here check State before use.
            connection.Close();


        }

        /// <summary>
        /// Pairs a display name with an integer value. ToString returns Name, so a list control
        /// that shows items by their text displays the name while Value holds the id.
        /// </summary>
        public class CCBoxItem
        {
            public int Value { get; set; }
            public String Name { get; set; }
            public CCBoxItem(string name, int val)
            {
                this.Name = name;
                this.Value = val;
            }
            public override string ToString()
            {
                return Name;
            }

        }

        /// <summary>
        /// Text item with a check flag that starts unchecked; ToString returns Text for display.
        /// </summary>
        public class CCBoxItem1
        {
            public String Text { get; set; }
            public bool Checked { get; set; }
            public CCBoxItem1(string text)
            {
                this.Text = text;
                this.Checked = false;

            }
            public override string ToString()
            {
                return Text;
            }

        }
        #region Custom Controls
        /// <summary>
        /// ComboBox whose own drop-down is shrunk to one pixel and replaced by a separate tool
        /// window holding a CheckedListBox. After a change, Text shows the checked items joined by
        /// ValueSeparator.
        /// </summary>
        public class CheckedComboBox : ComboBox
        {
            private readonly Dropdown dropdown;
            public string ValueSeparator { get; set; } = ", ";
            public bool CheckOnClick { get => dropdown.List.CheckOnClick; set => dropdown.List.CheckOnClick = value; }
            public string DisplayMember { get => dropdown.List.DisplayMember; set => dropdown.List.DisplayMember = value; }
            /// <summary>
            /// These members hide the ComboBox's own ones and forward to the inner checked list.
            /// Items added through this control land in the popup list, not in the base combo list.
            /// </summary>
            public CheckedListBox.ObjectCollection Items { get => dropdown.List.Items; }
            public CheckedListBox.CheckedItemCollection CheckedItems { get => dropdown.List.CheckedItems; }
            public CheckedListBox.CheckedIndexCollection CheckedIndices { get => dropdown.List.CheckedIndices; }
            /// <summary>
            /// True when Text differs from the value captured the last time the popup was
            /// activated.
            /// </summary>
            public bool ValueChanged { get => dropdown.ValueChanged; }
            public event ItemCheckEventHandler ItemCheck;

            public CheckedComboBox()
            {
                // Owner drawing plus a DropDownHeight of 1 keep the native list from showing over
                // the custom popup.
                DrawMode = DrawMode.OwnerDrawVariable;
                DropDownHeight = 1;
                DropDownStyle = ComboBoxStyle.DropDown;

                // The popup is created last, once the combo's own settings are in place, and lives
                // as long as the control.
                dropdown = new Dropdown(this);
            }

            //Free resourced used by the custom dropdown
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // The popup is a separate Form and not a child control, so it is disposed here
                    // explicitly.
                    dropdown?.Dispose(); // if not already disposed
                }
                base.Dispose(disposing);
            }

            //Display custom dropdown, regardless the ComboBox style
            protected override void OnDropDown(EventArgs e)
            {
                base.OnDropDown(e);
                // Every native drop-down request also opens the custom popup.
                DoDropDown();
            }

            private void DoDropDown()
            {
                // Once the popup is disposed, for example after the control's Dispose, requests
                // are ignored instead of throwing.
                if (dropdown == null || dropdown.IsDisposed)
                {
                    return;
                }

                if (!dropdown.Visible)
                {
                    // The popup is positioned in screen coordinates directly under the combo's
                    // client area.
                    Rectangle screen = RectangleToScreen(ClientRectangle);
                    dropdown.Location = new Point(screen.X, screen.Y + Size.Height);
                    int items = dropdown.List.Items.Count;
                    // Row count is clamped between 1 and MaxDropDownItems. With 20 items and a
                    // maximum of 8, 8 rows are shown; with 0 items, 1 row is shown so the window
                    // keeps a height. Height is ItemHeight times rows plus 2.
                    items = items > MaxDropDownItems ? MaxDropDownItems : items == 0 ? 1 : items;
                    dropdown.Size = new Size(Size.Width, dropdown.List.ItemHeight * items + 2);

                    // Showing with the combo's owner form keeps the popup above that form.
                    dropdown.Show(this);
                }
            }

            protected override void OnDropDownClosed(EventArgs e)
            {
                base.OnDropDownClosed(e);
            }

            //Forces keyboard input the be handled by the dropdown list
            protected override void OnKeyDown(KeyEventArgs e)
            {
                // Down arrow opens the popup; null is passed as the event args.
                if (e.KeyCode == Keys.Down)
                {
                    OnDropDown(null);
                }
                // Every key is marked handled except Alt combinations, Tab, Left, Right, Home and
                // End, so focus moves and caret keys still work while others do nothing in the
                // text box.
                e.Handled = !e.Alt && e.KeyCode != Keys.Tab && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right && e.KeyCode != Keys.Home && e.KeyCode != Keys.End;
                base.OnKeyDown(e);
            }

            //Cancel key press event to disable manual typing of text into the ComboBox
            protected override void OnKeyPress(KeyPressEventArgs e)
            {
                // Every character is swallowed, so Text can only change through checking items.
                e.Handled = true;
                base.OnKeyPress(e);
            }

            /// <summary>
            /// Indexes are checked against the popup list before it is touched; -1 or Count throws
            /// ArgumentOutOfRangeException.
            /// </summary>
            public bool GetItemChecked(int index)
            {
                if (index < 0 || index >= Items.Count)
                {
                    throw new ArgumentOutOfRangeException("index", "Value out of range");
                }
                return dropdown.List.GetItemChecked(index);
            }

            public void SetItemChecked(int index, bool isChecked)
            {
                if (index < 0 || index >= Items.Count)
                {
                    throw new ArgumentOutOfRangeException("index", "Value out of range");
                }
                dropdown.List.SetItemChecked(index, isChecked);
                // Text is refreshed at once, so setting a check in code shows without opening the
                // popup.
                Text = dropdown.GetCheckedItemsStringValue();
            }

            public CheckState GetItemCheckState(int index)
            {
                if (index < 0 || index >= Items.Count)
                {
                    throw new ArgumentOutOfRangeException("index", "Value out of range");
                }
                return dropdown.List.GetItemCheckState(index);
            }
            public void SetItemCheckState(int index, CheckState state)
            {
                if (index < 0 || index >= Items.Count)
                {
                    throw new ArgumentOutOfRangeException("index", "Value out of range");
                }
                dropdown.List.SetItemCheckState(index, state);
                // Same immediate Text refresh as SetItemChecked. An indeterminate item is part of
                // CheckedItems, so it is listed too.
                Text = dropdown.GetCheckedItemsStringValue();
            }

            #region Helper classes
            /// <summary>
            /// Tool window that hosts the checked list for one CheckedComboBox and writes the
            /// checked text back to it when it loses activation.
            /// </summary>
            private class Dropdown : Form
            {
                internal CheckedListBox List { get; private set; }
                private readonly CheckedComboBox ccbParent;
                public bool ValueChanged { get => oldStrValue != ccbParent.Text; }
                /// <summary>
                /// Starts true, so CloseDropdown does nothing until the popup has been activated at
                /// least once.
                /// </summary>
                private bool dropdownClosed = true;
                /// <summary>
                /// Snapshot of the parent's Text taken on activation; ValueChanged compares against
                /// it.
                /// </summary>
                private string oldStrValue = "";

                public Dropdown(CheckedComboBox parent)
                {
                    ccbParent = parent;
                    // The list fills the window and toggles a check on a single click.
                    List = new CheckedListBox()
                    {
                        BorderStyle = BorderStyle.None,
                        Dock = DockStyle.Fill,
                        CheckOnClick = true,
                        HorizontalScrollbar = true
                    };
                    List.ItemCheck += List_ItemCheck;

                    InitializeComponent();
                }

                private void InitializeComponent()
                {
                    ClientSize = new Size(200, 200);
                    Controls.Add(List);
                    FormBorderStyle = FormBorderStyle.FixedToolWindow;
                    MinimizeBox = false;
                    StartPosition = FormStartPosition.Manual;
                    ShowInTaskbar = false;

                }

                /// <summary>
                /// Joins the display text of checked items in list order. With "A" and "B" checked
                /// and separator ", ", the builder holds "A, B, " and trimming its last two
                /// characters gives "A, B"; no checked items give "".
                /// </summary>
                public string GetCheckedItemsStringValue()
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (object item in List.CheckedItems)
                    {
                        sb.Append(List.GetItemText(item)).Append(ccbParent.ValueSeparator);
                    }
                    if (sb.Length > 0)
                    {
                        sb.Length -= ccbParent.ValueSeparator.Length; // cut off last separator
                    }
                    return sb.ToString();
                }

                /// <summary>
                /// Runs once per opening thanks to the dropdownClosed guard. With enactChanges
                /// false, Text keeps its previous value.
                /// </summary>
                public void CloseDropdown(bool enactChanges)
                {
                    if (dropdownClosed) return;

                    if (enactChanges)
                    {
                        ccbParent.Text = GetCheckedItemsStringValue();
                    }
                    dropdownClosed = true;
                    // Focus returns to the combo before the popup hides, so keyboard input
                    // continues there.
                    ccbParent.Focus();
                    Hide();

                    // Raises the parent's closed notification, since the native drop-down never
                    // really opened.
                    ccbParent.OnDropDownClosed(new EventArgs());
                }
                /// <summary>
                /// Marks the popup open and records the current Text as the baseline for
                /// ValueChanged.
                /// </summary>
                protected override void OnActivated(EventArgs e)
                {
                    base.OnActivated(e);
                    dropdownClosed = false;
                    oldStrValue = ccbParent.Text;
                }
                /// <summary>
                /// Clicking anywhere outside the popup deactivates it, which commits the checked
                /// items to the parent's Text.
                /// </summary>
                protected override void OnDeactivate(EventArgs e)
                {
                    base.OnDeactivate(e);
                    CloseDropdown(true);
                }
                private void List_ItemCheck(object sender, ItemCheckEventArgs e)
                {
                }
            }
            #endregion
        }

        #endregion

        /// <summary>
        /// Audit values and their checksums, shared by every row written in one save, with the id
        /// of the exam a fresh save creates. It is passed by ref so the same set is used
        /// throughout the save.
        /// </summary>
        private struct AuditCrcValues
        {
            public int ExamID;
            public string InstidCrc;
            public string orgCrc;
            public string logUserIdCrc;
            public string dateCrc;
            public string ipCrc;
            public string updateByCrc;
            public string updateDateCrc;
            public string updatedIpLastCrc;
            public string date;
            public int orgIdInstWise;
        }

        /// <summary>
        /// Form-level instance of the audit set that can be handed by ref to the row writers above.
        /// </summary>
        private AuditCrcValues _exam;
    }
}
