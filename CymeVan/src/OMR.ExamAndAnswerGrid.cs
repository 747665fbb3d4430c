/*
 * Loads the settings of the selected exam into the form and builds the answer-key grid for it.
 * When an exam is picked, the selection handler fills the template and booklet lists and the
 * question, option, mark and section fields from the database. ShowScannedAnswerGrid loads the key
 * rows for booklets A to E through LoadDataForSeries and merges them into one row per question.
 * ProcessAnswers then spreads each comma-separated key over one column per option label, with the
 * labels read from Answer_In_Word. Both entry points call DbConnecton before their queries and
 * share the form's connection, and ClearScreen resets the input fields and returns the exam list
 * to its first entry.
 */
using Microsoft.VisualBasic.ApplicationServices;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Linq;
using System.Management;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using ZXing;
using ZXing.Common;
using System.Data;
using System.Data.SQLite;
using Forms = System.Windows.Forms;
using System.CodeDom.Compiler;
using System.Data.OleDb;
using AForge.Imaging;

namespace CymeVan
{
    public partial class OMR : Form, IMessageFilter
    {
        /// <summary>
        /// Runs whenever the exam selection changes. Any value other than the placeholder reloads
        /// all exam-dependent controls, while the placeholder only clears the results. Any
        /// exception, including a database failure, is logged, and the controls stay as far as they
        /// had been filled.
        /// </summary>
        private void cmbExam_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                if (cmbExam.SelectedValue.ToString() != "--Select--")
                {
                    // Clears results left from the previous exam before the new exam's data is
                    // bound.
                    ClearAllResultData();
                    
                    rbtScanner.Checked = true;
                  
                    DbConnecton();
                    // Convert.ToInt32 requires the selected value to be numeric; a non-numeric
                    // value throws and is logged by the catch block.
                    int ExamId = Convert.ToInt32(cmbExam.SelectedValue);
                    // The flag picks how templates are linked to the exam: 0 or null means
                    // templates that point at the exam through Exam_ID, and 1 means the template
                    // the exam itself points at through TempId.
                    int? TempAS = GetTempASBoolean(ExamId);
                  

                   

                    // The connection is opened only when it is not already open, so a connection
                    // left open by an earlier call is reused instead of being opened a second
                    // time, which would throw.
                    if (connection.State != ConnectionState.Open)
                    {
                        connection.Open();
                    }

                    // Select Template Name and bind
                    string strsql;
                    if (TempAS == 0 || TempAS == null)
                    {
                        strsql = @"select DISTINCT TM.Temp_ID,TM.Temp_Name from Template_Master TM
                                    left join Exam_Master EM on EM.Eid = TM.Exam_ID
                                    where  EM.DeleteStatus=0 and TM.Delete_Status=0
                                    and EM.Eid = @ExamId
                                    order by TM.Temp_Name";
                        // RadioButtonNew is shown only for exams without their own template and is
                        // hidden in the other branch.
                        RadioButtonNew.Visible = true;
                    }
                    else
                    {
                        strsql = @"SELECT Temp_ID,Temp_Name 
                                    from Template_Master TM
									left join Exam_Master EM on EM.TempId=TM.Temp_ID
                                    where TM.Delete_Status=0 
                                      and EM.Eid=@ExamId";
                        RadioButtonNew.Visible = false;
                    }

                    var bloadcmd = _dbManager.CreateCommand(strsql, connection);
                    AddParameter(bloadcmd, "@ExamId", cmbExam.SelectedValue);
                    var adapterLoad = _dbManager.CreateDataAdapter(bloadcmd); // Use CreateDataAdapter
                    DataTable dt = new DataTable();
                    adapterLoad.Fill(dt);
                    // A placeholder row with value 0 is inserted at index 0, so the list opens
                    // with no real template chosen.
                    DataRow dr = dt.NewRow();
                    dr[0] = 0;
                    dr[1] = "--Select--";
                    dt.Rows.InsertAt(dr, 0);
                    cmbTemplate.DataSource = dt;
                    cmbTemplate.DisplayMember = "Temp_Name";
                    cmbTemplate.ValueMember = "Temp_ID";

                    // When the exam has its own template, the first real entry, at index 1 after
                    // the placeholder, is preselected.
                    if (TempAS == 1)
                    {
                        cmbTemplate.SelectedIndex = 1;
                    }

                    // Select No of Question,Options per Question,Total Marks,Negative
                    strsql = @"select NoQuestion,
                                                OptionPerQue,
                                                Negative,
                                                TotalMarks
                                                from Exam_Master 
                                                where DeleteStatus=0 
                                                and Eid=@ExamId";

                    var cmdload = _dbManager.CreateCommand(strsql, connection);

                    AddParameter(cmdload, "@ExamId", cmbExam.SelectedValue);

                    var dbRead = _dbManager.CreateDataReader(cmdload); // Use CreateDataReader

                    if (dbRead.HasRows == true)
                    {
                        dbRead.Read();

                        // Each setting goes to its text box, or, when the matching string field
                        // already holds a value, into that field instead, leaving the text box
                        // untouched. For example, with NoofQueTextBox empty and NoQuestion 50,
                        // txtNoOfQue shows 50. With NoofQueTextBox holding 40, the field becomes
                        // 50 and the box keeps its text.
                        if (NoofQueTextBox == null || NoofQueTextBox == "")
                        {
                            txtNoOfQue.Text = dbRead["NoQuestion"].ToString();
                        }
                        else
                        {
                            NoofQueTextBox = dbRead["NoQuestion"].ToString();
                        }

                        if (OptPerQueTextBox == null || OptPerQueTextBox == "")
                        {
                            txtOptPerQue.Text = dbRead["OptionPerQue"].ToString();
                        }
                        else
                        {
                            OptPerQueTextBox = dbRead["OptionPerQue"].ToString();
                        }

                        if (TotalMarksTextBox == null || TotalMarksTextBox == "")
                        {
                            txtTotMark.Text = dbRead["TotalMarks"].ToString();
                        }
                        else
                        {
                            TotalMarksTextBox = dbRead["TotalMarks"].ToString();
                        }

                        string NegMarkChanged = dbRead["Negative"].ToString();
                       
                        // A numeric flag reads as "1" and a boolean one as "True", so both forms
                        // are accepted. Anything else, including an empty value, shows No.
                        if(NegMarkChanged == "1" || NegMarkChanged == "True")
                        {
                            if (NegMarkingTextBox == null || NegMarkingTextBox == "")
                            {
                                txtNegMarking.Text = "Yes";
                            }
                            else
                            {
                                NegMarkingTextBox = "Yes";
                            }
                        }
                        else
                        {
                            if (NegMarkingTextBox == null || NegMarkingTextBox == "")
                            {
                                txtNegMarking.Text = "No";
                            }
                            else
                            {
                                NegMarkingTextBox = "No";
                            }
                        }
                        // The reader is closed in both branches before the next command runs on
                        // the same connection, because an open data reader occupies it.
                        dbRead.Close();
                    }
                    else
                    {
                        dbRead.Close();
                    }

                    //Select No of Section
                    strsql = @"select DISTINCT Section_Master.Sid,Section_Master.Name 
                                                    from Section_Master 
                                                    where Section_Master.DeleteStatus=0 
                                                    and Section_Master.ExamId=@Exid
                                                    and Section_Master.InstituteId=@InstId";
                    var cmddataload = _dbManager.CreateCommand(strsql, connection);

                    AddParameter(cmddataload, "@Exid", cmbExam.SelectedValue);
                    AddParameter(cmddataload, "@InstId", cmbInstitute.SelectedValue);
                    var dataloadadapter = _dbManager.CreateDataAdapter(cmddataload); // Use CreateDataAdapter

                    DataTable dataloadtable = new DataTable();

                    dataloadadapter.Fill(dataloadtable);

                    // The section count is the number of matching rows, not a stored value, and
                    // sections are filtered by both the selected exam and the selected institute.
                    txtNoOfSection.Text = dataloadtable.Rows.Count.ToString();

                    // Answer Key Booklate
                    strsql = @"select DISTINCT Booklate from Generate_Exam
                                      where DeleteStatus=0 and InstId=@InstId and ExamId=@Exid";

                    var cmdBooklate = _dbManager.CreateCommand(strsql, connection);

                    AddParameter(cmdBooklate, "@InstId", cmbInstitute.SelectedValue);
                    AddParameter(cmdBooklate, "@Exid", cmbExam.SelectedValue);

                    var ldBooklate = _dbManager.CreateDataAdapter(cmdBooklate); // Use CreateDataAdapter

                    DataTable dtBooklate = new DataTable();

                    ldBooklate.Fill(dtBooklate);

                    // The connection is closed once the last query has filled its table, because
                    // binding the booklet list needs no database access.
                    if (connection.State != ConnectionState.Closed)
                    {
                        connection.Close();
                    }

                    // The placeholder is both display text and value, which is what ClearScreen
                    // relies on when it sets SelectedValue to "--Select--".
                    DataRow ezBooklate = dtBooklate.NewRow();
                    ezBooklate[0] = "--Select--";
                    dtBooklate.Rows.InsertAt(ezBooklate, 0);
                    cmbBooklate1.DataSource = dtBooklate;
                    cmbBooklate1.DisplayMember = "Booklate";
                    cmbBooklate1.ValueMember = "Booklate";
                }
                else
                {
                    // Selecting the placeholder only clears the result data; no queries run.
                    ClearAllResultData();
                }
            }
            catch (Exception ex)
            {
                string functionName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // The logged text includes the whole exception, stack trace included, together
                // with the method name, form and line.
                LogError("Error : " + ex, functionName, FormName, lineNumber);
            }
        }




        /// <summary>
        /// Rebuilds the result grid from scratch, with one row per question number and key, booklet
        /// and decoded option columns for each of booklets A to E. Only the question number, answer
        /// and mark columns are left visible. Errors are logged, and the grid stays in whatever
        /// state was reached.
        /// </summary>
        private void ShowScannedAnswerGrid()
        {
            try
            {

                // Initialize dictionary for questionRows
                Dictionary<string, DataRow> questionRows = new Dictionary<string, DataRow>();

                // The previous grid is disposed and a new one is created each time, so the
                // handlers attached below go to a fresh control and never pile up on the same
                // grid.
                if (this.dataGridViewResult != null)
                {
                    this.dataGridViewResult.Columns.Clear();
                    this.dataGridViewResult.Dispose(); // Free resources
                    this.dataGridViewResult = null;
                }

                if (this.dataGridViewResult == null)
                {
                    this.dataGridViewResult = new DataGridView
                    {
                        Dock = DockStyle.Fill,
                        AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
                    };

                    // Ensure panel1 is properly initialized
                    if (this.panel1 != null)
                    {
                        this.panel1.Controls.Add(this.dataGridViewResult);
                    }
                    else
                    {
                        // Without panel1 the new grid could not be shown, so this case is sent to
                        // the catch block below and logged.
                        throw new NullReferenceException("Panel1 is not initialized.");
                    }
                }

                this.dataGridViewResult.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridViewResult_CellClick);
                dataGridViewResult.SelectionChanged += new EventHandler(dataGridViewResult_SelectionChanged);

                this.dataGridViewResult.DataSource = null;
                dataGridViewResult.Columns.Clear();

                // DbConnecton is called here because every series query and the Answer_In_Word
                // query run on the form's connection.
                DbConnecton();
                // Define each series separately
                DataTable dtA = LoadDataForSeries("A");
                DataTable dtB = LoadDataForSeries("B");
                DataTable dtC = LoadDataForSeries("C");
                DataTable dtD = LoadDataForSeries("D");
                DataTable dtE = LoadDataForSeries("E");

                // Create a combined DataTable
                DataTable mergedData = new DataTable();

                // Defining Columns
                mergedData.Columns.Add("Ques. No.");
                // For each booklet, AnsKey holds the stored comma-separated key, Booklate the
                // letter, DbAnsKey the option labels marked 1, and AnsCount how many were marked.
                // The columns after the E group are shared by all booklets.
                mergedData.Columns.Add("AnsKey_A");
                mergedData.Columns.Add("Booklate_A");
                mergedData.Columns.Add("DbAnsKey_A");
                mergedData.Columns.Add("AnsCount_A");
                mergedData.Columns.Add("AnsKey_B");
                mergedData.Columns.Add("Booklate_B");
                mergedData.Columns.Add("DbAnsKey_B");
                mergedData.Columns.Add("AnsCount_B");
                mergedData.Columns.Add("AnsKey_C");
                mergedData.Columns.Add("Booklate_C");
                mergedData.Columns.Add("DbAnsKey_C");
                mergedData.Columns.Add("AnsCount_C");
                mergedData.Columns.Add("AnsKey_D");
                mergedData.Columns.Add("Booklate_D");
                mergedData.Columns.Add("DbAnsKey_D");
                mergedData.Columns.Add("AnsCount_D");
                mergedData.Columns.Add("AnsKey_E");
                mergedData.Columns.Add("Booklate_E");
                mergedData.Columns.Add("DbAnsKey_E");
                mergedData.Columns.Add("AnsCount_E");
                mergedData.Columns.Add("Marks");
                mergedData.Columns.Add("NegativeMarks");
                mergedData.Columns.Add("Answer");
                mergedData.Columns.Add("R_W_N");
                mergedData.Columns.Add("Pos. Marks");
                mergedData.Columns.Add("Neg. Marks");

                // ProcessDataTable is the local function declared at the end of this method, and
                // it reads and writes questionRows and mergedData from this scope. Order matters:
                // a question's Marks and NegativeMarks come from the first booklet, in A to E
                // order, that contains it.
                ProcessDataTable(dtA);
                ProcessDataTable(dtB);
                ProcessDataTable(dtC);
                ProcessDataTable(dtD);
                ProcessDataTable(dtE);

                // The rows were created with mergedData.NewRow, but they only become part of the
                // table here.
                foreach (var row in questionRows.Values)
                {
                    mergedData.Rows.Add(row);
                }

                string adstring = "";
                string adcmee = "SELECT Answer_In_Word FROM Exam_Master " +
                                "WHERE DeleteStatus = 0 " +
                                "AND InstituteId = @InstId " +
                                "AND Eid = @Exid";
                var adcommandget = _dbManager.CreateCommand(adcmee, connection);

                if (string.IsNullOrEmpty(InstValue) || InstValue == "0")
                {
                    AddParameter(adcommandget, "@InstId", cmbInstitute.SelectedValue);
                }
                else
                {
                    AddParameter(adcommandget, "@InstId", InstValue);
                }

                if (string.IsNullOrEmpty(ExamValue) || ExamValue == "0")
                {
                    AddParameter(adcommandget, "@Exid", cmbExam.SelectedValue);
                }
                else
                {
                    AddParameter(adcommandget, "@Exid", ExamValue);
                }

                var addbget = _dbManager.CreateDataReader(adcommandget);
                if (addbget.HasRows)
                {
                    addbget.Read();
                    adstring = addbget["Answer_In_Word"].ToString();
                    addbget.Close();
                }
                else
                {
                    addbget.Close();
                }

                // Answer_In_Word is a comma-separated list of option labels, for example
                // "A,B,C,D", and each label becomes its own column. When the value is empty no
                // label columns are added, but Split still yields one empty label that matches no
                // column, so the first ProcessAnswers call throws into the catch block. A label
                // equal to an existing column name makes Columns.Add throw.
                string[] arrAnsInWord = adstring.Split(',');

                if (!string.IsNullOrEmpty(adstring))
                {
                    foreach (string item in arrAnsInWord)
                    {
                        mergedData.Columns.Add(item);
                    }
                }

                // Add columns to the DataGridView
                foreach (DataColumn column in mergedData.Columns)
                {
                    // Grid columns are added in the same order as the table columns, which lets
                    // the copy loop below address cells by position.
                    dataGridViewResult.Columns.Add(column.ColumnName, column.ColumnName);
                    dataGridViewResult.Columns[column.ColumnName].DataPropertyName = column.ColumnName;
                }

                // Process answers for each set
                ProcessAnswers(mergedData, arrAnsInWord, "AnsKey_A", "DbAnsKey_A", "AnsCount_A");
                // Each call rewrites the label columns from its own booklet, so after all five
                // calls they hold what the E pass wrote. The DbAnsKey and AnsCount columns stay
                // separate for each booklet.
                ProcessAnswers(mergedData, arrAnsInWord, "AnsKey_B", "DbAnsKey_B", "AnsCount_B");
                ProcessAnswers(mergedData, arrAnsInWord, "AnsKey_C", "DbAnsKey_C", "AnsCount_C");
                ProcessAnswers(mergedData, arrAnsInWord, "AnsKey_D", "DbAnsKey_D", "AnsCount_D");
                ProcessAnswers(mergedData, arrAnsInWord, "AnsKey_E", "DbAnsKey_E", "AnsCount_E");

                // Clear any existing rows in the DataGridView
                dataGridViewResult.Rows.Clear();

                // Add data from the mergedData DataTable to the DataGridView
                foreach (DataRow row in mergedData.Rows)
                {
                    // Rows are copied cell by cell instead of being bound, so the grid holds its
                    // own values and its DataSource stays null.
                    var dataGridViewRow = new DataGridViewRow();
                    dataGridViewRow.CreateCells(dataGridViewResult);

                    for (int i = 0; i < mergedData.Columns.Count; i++)
                    {
                        dataGridViewRow.Cells[i].Value = row[i];
                    }
                    dataGridViewResult.Rows.Add(dataGridViewRow);
                }


                if (mergedData == null)
                {
                    throw new InvalidOperationException("MergedData DataTable is null.");
                }

                // Configure columns' visibility and widths
                foreach (DataGridViewColumn column in dataGridViewResult.Columns)
                {
                    // Every column starts hidden, read-only and 50 pixels wide. Only the four
                    // columns listed next are shown again, so the key, count and label columns
                    // stay in the grid as hidden data.
                    column.Width = 50;
                    column.Visible = false;
                    column.ReadOnly = true;
                }

                var columnsToShow = new Dictionary<string, int>
                {
                    { "Ques. No.", 20 },
                    { "Answer", 120 },
                    { "Pos. Marks", 100 },
                    { "Neg. Marks", 100 }
                };

                foreach (var kvp in columnsToShow)
                {
                    var column = dataGridViewResult.Columns[kvp.Key];
                    // The null check skips a listed name that is not a column of the grid.
                    if (column != null)
                    {
                        column.Visible = true;
                        column.Width = kvp.Value;
                    }
                }
                // The connection stays open across all the series queries and the Answer_In_Word
                // query and is closed once the grid is filled.
                connection.Close();

                // Method to process each DataTable with Booklate as part of the column name
                void ProcessDataTable(DataTable dataTable)
                {
                    // Merges one booklet's key rows into questionRows. The first booklet to
                    // mention a question creates its row and supplies its marks, along with a
                    // DbAnsKey of 0 for that booklet only. Later booklets only fill their own
                    // AnsKey and Booklate columns, whose names, such as AnsKey_B, are built from
                    // the row's letter at run time.
                    foreach (DataRow row in dataTable.Rows)
                    {
                        string booklate = row["Booklate"].ToString();
                        // The unboxing cast requires QueNo to come back as a 32-bit integer; any
                        // other numeric type throws InvalidCastException.
                        int questionNumber = (int)row["Ques. No."];

                        if (!questionRows.ContainsKey(row["Ques. No."].ToString()))
                        {
                            questionRows[row["Ques. No."].ToString()] = mergedData.NewRow();
                            questionRows[row["Ques. No."].ToString()]["Ques. No."] = questionNumber;
                            questionRows[row["Ques. No."].ToString()]["Marks"] = row["Marks"];
                            questionRows[row["Ques. No."].ToString()]["NegativeMarks"] = row["NegativeMarks"];
                            questionRows[row["Ques. No."].ToString()][$"DbAnsKey_{booklate}"] = 0;
                        }

                        var mergedRow = questionRows[row["Ques. No."].ToString()];

                        // Set the booklate-specific columns
                        mergedRow[$"AnsKey_{booklate}"] = row["AnsKey"];
                        mergedRow[$"Booklate_{booklate}"] = booklate;
                    }
                }
            }
            catch (Exception ex)
            {
                string functionName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();
                // Only the exception message is logged here, unlike the selection handler, which
                // logs the full exception.
                LogError($"Error in {functionName} at line {lineNumber}: {ex.Message}",functionName, FormName, lineNumber);
            }
        }

        // Helper method to load data for each series without combining them yet
        private DataTable LoadDataForSeries(string series)
        {
            // Returns the undeleted key rows of one booklet in question order, with QueNo and
            // Answer renamed to the column names that ProcessDataTable reads.
            string query = @"SELECT QueNo [Ques. No.],
                     Answer AS [AnsKey],
                     Marks, NegativeMarks, Booklate
                     FROM Generate_Exam
                     WHERE DeleteStatus = 0 
                     AND InstId = @InstId 
                     AND ExamId = @ExamId 
                     AND Booklate = @Booklate
                     ORDER BY QueNo";

            var command = _dbManager.CreateCommand(query, connection);
            // InstValue and ExamValue take precedence over the combo selections whenever they hold
            // something other than an empty string or "0". This lets the grid be built for an
            // institute and exam other than the ones currently selected.
            if (string.IsNullOrEmpty(InstValue) || InstValue == "0")
            {
                AddParameter(command, "@InstId", cmbInstitute.SelectedValue);
            }
            else
            {
                AddParameter(command, "@InstId", InstValue);
            }

            if (string.IsNullOrEmpty(ExamValue) || ExamValue == "0")
            {
                AddParameter(command, "@ExamId", cmbExam.SelectedValue);
            }
            else
            {
                AddParameter(command, "@ExamId", ExamValue);
            }

            AddParameter(command, "@Booklate", series);

            var adapter = _dbManager.CreateDataAdapter(command);

            DataTable dataTable = new DataTable();
            adapter.Fill(dataTable);
            // The table name only labels the result; ProcessDataTable takes the booklet from each
            // row's Booklate column.
            dataTable.TableName = series; // Set as Booklate A, B, C, D, E

            return dataTable;
        }

        /// <summary>
        /// Decodes one booklet's stored key for every row. Position i of the comma-separated key is
        /// written to the column named by the i-th option label, and each position equal to "1"
        /// appends that label to the DbAnsKey column and is counted. For example, labels A,B,C,D
        /// and key "0,1,0,1" set A=0, B=1, C=0 and D=1. Starting from an empty DbAnsKey, the result
        /// is "BD" with a count of 2.
        /// </summary>
        private void ProcessAnswers(DataTable dataTable, string[] ansInWordColumn, string keyColumnName, string dbKeyColumnName, string countColumnName)
        {
            foreach (DataRow row in dataTable.Rows)
            {
                // A row without a key for this booklet gives an empty string, which Split turns
                // into one empty value. That value is written to the first label column and counts
                // as nothing.
                string givenAns = row[keyColumnName].ToString();
                string[] values = givenAns.Split(',');
                int count = 0;

                // The loop runs over the key's positions, not over the labels, so a key with more
                // positions than labels throws IndexOutOfRangeException, which reaches the
                // caller's catch block.
                for (int i = 0; i < values.Length; i++)
                {
                    row[ansInWordColumn[i]] = values[i];

                    if (values[i] == "1")
                    {
                        string Ans = row[dbKeyColumnName].ToString();

                        // Labels are joined without a separator, so several marked options read as
                        // "BD". A non-empty starting value, such as the 0 set for the first
                        // booklet of a question, stays at the front.
                        if (!string.IsNullOrEmpty(Ans))
                        {
                            row[dbKeyColumnName] = Ans + ansInWordColumn[i];
                        }
                        else
                        {
                            row[dbKeyColumnName] = ansInWordColumn[i];
                        }

                        count++;
                    }
                }

                // mergedData's columns were added without a type, so they default to string and
                // the count is stored as text, for example "2".
                row[countColumnName] = count;
            }
        }


        /// <summary>
        /// Resets the form's input and result fields, hides the progress display and unchecks the
        /// folder and multiple-answer options. Setting cmbExam.SelectedIndex to 0 raises
        /// cmbExam_SelectedIndexChanged when the index actually changes, and that handler then runs
        /// with the first entry's value. If any assignment throws, for example SelectedIndex on an
        /// empty list, the remaining resets are skipped and the error is logged.
        /// </summary>
        private void ClearScreen()
        {
            try
            {
                txtNoOfQue.Text = "";
                txtOptPerQue.Text = "";
                txtTotMark.Text = "";
                txtNegMarking.Text = "";
                txtNoOfSection.Text = "";
                // This matches the placeholder row that cmbExam_SelectedIndexChanged inserts into
                // the booklet list with "--Select--" as its value.
                cmbBooklate1.SelectedValue = "--Select--";
                txtRollNo.Text = "";
                txtSubCode.Text = "";
                txtBatch.Text = "";
                txtScannedBooklate.Text = "";
                txtOMRBarCode.Text = "";
                txtMoNum.Text = "";
                txtPosMark.Text = "";
                txtNagMark.Text = "";
                txtFinalMark.Text = "";
                cmbInstitute.Focus();
                OMRsheetCountTitle.Visible = false;
                ImagesCount.Visible = false;
                ImageCountableProgressbar.Visible = false;
                rbtFolder.Checked = false;
                chkDetMulAns.Checked = false;
                // This runs after the other fields are cleared, so the selection handler it may
                // trigger works on an already emptied form.
                cmbExam.SelectedIndex=0;
                cmbScanName.SelectedIndex = 0;
                txtTamplateName.Text = "";
            }
            catch (Exception ex)
            {
                string functionName = MethodBase.GetCurrentMethod().Name;
                int lineNumber = GetCurrentLineNumber();

                LogError("An error occurred" + ex, functionName, FormName, lineNumber);
            }
        }
    }
}
