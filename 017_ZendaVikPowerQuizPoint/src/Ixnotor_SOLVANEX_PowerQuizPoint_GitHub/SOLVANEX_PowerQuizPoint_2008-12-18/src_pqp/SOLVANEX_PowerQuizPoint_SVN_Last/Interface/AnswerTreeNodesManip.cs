/*
 * Builds and edits the rows of an AdvTree that lists a quiz question's answers, one row per
 * answer, with cells hosting text boxes, option buttons or check boxes chosen by the question
 * type. Each row has its number at cell 0, a control at cell 1 and, for Matching, TrueFalse,
 * MultipleChoice and MultipleResponse, a text box at cell 2. Rows built from answer objects keep
 * the answer in each control's Tag, and change handlers write edits straight back into Key1 or
 * Key2 as text, with check states stored as "true" or "false". The insert and remove methods keep
 * Answers at the same indexes as the tree rows, and GetAnswers builds a fresh collection from the
 * controls in row order. AnswerTree and the question type must be set before any row is built,
 * because every builder reads the tree's node count and parent and switches on the type field.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.AdvTree;

namespace ZendaVik.PowerQuizPoint.Interface
{
   
    /// <summary>
    /// The constructor only stores the type; the tree is supplied later through AnswerTree, and
    /// AnswerInserted is raised only from the Enter-key path.
    /// </summary>
    public class AnswerTreeNodesManip 
    {
        /// <summary>
        /// Cell positions within a row: 0 holds the 1-based row number as text, 1 the first
        /// control, 2 the answer text box. RefreshAnswerIndex writes position 0, while the Get and
        /// Move methods read positions 1 and 2 by literal index.
        /// </summary>
        private const int iAnswerIndexCellIndex = 0;        
        private const int iAnswerKey1Index = 1;
        private const int iAnswerKey2Index = 2;

          /// <summary>
          /// Used as the Name of controls bound to an answer, so the shared change handlers can
          /// tell which field of the tagged answer a control edits; row-count names such as "txt3"
          /// match neither key.
          /// </summary>
          private const string Key1 = "key1";
        private const string Key2 = "key2";

        /// <summary>
        /// Set only through AnswerTree; every builder reads its Nodes count and adds hosted
        /// controls to its Parent, so both must exist before any row is created.
        /// </summary>
        private AdvTree advTreeAnswers;
        /// <summary>
        /// Drives the cell layout in both CreateAnswerNode overloads and the dispatch in insert,
        /// move, GetAnswers and the Enter-key handler. ShowAnswers and RemoveSelectedAnswer test
        /// Question.Type instead, so the two should name the same type.
        /// </summary>
        private TelneRex.Quiz.PqpQuestionType questionType;

        /// <summary>
        /// Raised after Enter in an answer text box has run the insert and renumbered the rows; it
        /// fires even when the six-row cap turned the insert into a no-op.
        /// </summary>
        public event AnswerTreeNodesInsertEventHandler AnswerInserted;
        public delegate void AnswerTreeNodesInsertEventHandler();      
      
        #region ctors
        /*******************************************************************/
        public AnswerTreeNodesManip(TelneRex.Quiz.PqpQuestionType qType)
        {            
            this.questionType = qType;
        }

        #endregion

        #region public properties

        public AdvTree AnswerTree
        {
            set
            {
                // Write-only. Later code casts hosted controls by cell position, so the tree
                // should hold only rows built by this class.
                this.advTreeAnswers = value;
            }
        }

        /*******************************************************************/
        public TelneRex.Quiz.PqpQuestionType QuestionType
        {
            set
            {
                // Changing the type does not rebuild existing rows; only rows built afterwards and
                // the type-based dispatch in insert, move and GetAnswers follow the new value.
                this.questionType = value;
            }
        }

        /*******************************************************************/
        public Manip.PQP_QuizQuestion Question
        {
            // ShowAnswers reads this question's Answers and Type; RemoveSelectedAnswer also reads
            // its Type.
            get;
            set;
        }

        /*******************************************************************/
        public Manip.PQP_QuizQuestionAnswers Answers
        {
            // Kept index-aligned with the tree rows: each insert puts the new answer at the same
            // index as its node, and RemoveSelectedAnswer removes at the removed row's index.
            // ShowAnswers fills it from Question; the Add methods leave it unchanged.
            get;
            set;
        }

        #endregion

        #region private methods

        #region set up answer controls

        /// <summary>
        /// Unbound check box for rows built from default settings. Its name comes from the current
        /// row count, for example "chk2" with two rows, and it gets no Tag and no CheckedChanged
        /// handler, so its state reaches an answer only when GetAnswers reads it back.
        /// </summary>
        private CheckBoxX CreateCheckBox(bool bChecked)
        {            
            CheckBoxX chkAnswerState = new CheckBoxX();
            chkAnswerState.BackColor = System.Drawing.Color.Transparent;
            chkAnswerState.BackgroundStyle.Class = "";
            chkAnswerState.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkAnswerState.CheckSignSize = new System.Drawing.Size(16, 16);
            chkAnswerState.Location = new System.Drawing.Point(200, 381);
            chkAnswerState.Name = "chk" + (this.advTreeAnswers.Nodes.Count);
            chkAnswerState.Size = new System.Drawing.Size(20, 20);
            chkAnswerState.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            chkAnswerState.Checked  = bChecked;
            chkAnswerState.FocusCuesEnabled = false;            
            return chkAnswerState;            
        }

        /*******************************************************************/
        private CheckBoxX CreateCheckBox(Manip.PQP_QuizQuestionAnswer answer, string key)
        {
            // Bound check box. Its initial state always comes from answer.Key1, whatever key is
            // passed. bool.Parse accepts "true" or "false" in any letter case and throws
            // FormatException for any other text.
            CheckBoxX chkAnswerState = new CheckBoxX();
            chkAnswerState.BackColor = System.Drawing.Color.Transparent;
            chkAnswerState.BackgroundStyle.Class = "";
            chkAnswerState.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            chkAnswerState.CheckSignSize = new System.Drawing.Size(16, 16);
            chkAnswerState.Location = new System.Drawing.Point(200, 381);
            chkAnswerState.Name = key;
            chkAnswerState.Size = new System.Drawing.Size(20, 20);
            chkAnswerState.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;            
            // Checked is assigned before the handler is attached below, so building the control
            // does not write back into the answer.
            chkAnswerState.Checked = bool.Parse(answer.Key1);
            chkAnswerState.FocusCuesEnabled = false;
            // The Tag links the control to its answer; chkBox_CheckedChanged casts it back.
            chkAnswerState.Tag = answer;
            chkAnswerState.CheckedChanged += new EventHandler(this.chkBox_CheckedChanged);

            return chkAnswerState;   
        }

        /*******************************************************************/
        private void chkBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // The sender must be a check box from the bound overload, because its Tag is cast
            // straight to an answer.
            CheckBoxX chk = (CheckBoxX)sender;

            Manip.PQP_QuizQuestionAnswer answer =
                (Manip.PQP_QuizQuestionAnswer)chk.Tag; 

            // Only a key1-named box writes back. It stores lowercase "true" or "false", the same
            // form bool.Parse reads when the control is rebuilt and the form GetAnswers produces.
            if (chk.Name == Key1)
                answer.Key1 = chk.Checked.ToString().ToLower();
        }

        /*******************************************************************/
        private void textBoxX1_Enter(object sender, System.EventArgs e)
        {
            TextBoxX textBox; 
                textBox = (TextBoxX) sender;
        }

        /*******************************************************************/
        private TextBoxX CreateTextBox(string sDefaultAnswerText)
        {
            // Text box for rows built from default settings, named from the row count (for example
            // "txt0" for the first row) and given no Tag.
            TextBoxX txtAnswerText = new TextBoxX();

            txtAnswerText.Multiline = false;
            txtAnswerText.Border.Class = "TextBoxBorder";
            txtAnswerText.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            txtAnswerText.Name = "txt" + (this.advTreeAnswers.Nodes.Count);            
            txtAnswerText.Size = new System.Drawing.Size(398, 22);
            // Text is set before the KeyUp, TextChanged and Enter handlers are attached, so the
            // initial value raises no TextChanged into them.
            txtAnswerText.Text = sDefaultAnswerText;
            // KeyUp sends Enter in any answer text box to txtAnswer_KeyUp, which inserts a new row
            // below the selected one.
            txtAnswerText.KeyUp += new KeyEventHandler(this.txtAnswer_KeyUp);
            txtAnswerText.TextChanged += new EventHandler(this.txtBox_TextChanged);
            txtAnswerText.Enter += new System.EventHandler(this.textBoxX1_Enter);

            txtAnswerText.BackColor = System.Drawing.Color.FromArgb(237, 239, 243);
            txtAnswerText.ForeColor = System.Drawing.Color.FromArgb(21, 74, 147);
            txtAnswerText.Border.BorderWidth = 0;
            txtAnswerText.FocusHighlightEnabled = true;
            
            return txtAnswerText;
        }

        /*******************************************************************/
        private TextBoxX CreateTextBox(Manip.PQP_QuizQuestionAnswer answer, string key)
        {
            // Bound text box. Key picks which answer field it shows and, through its Name, which
            // field txtBox_TextChanged writes back. Matching uses key1 for the left box and key2
            // for the right; every other type uses key2.
            TextBoxX txtAnswerText = new TextBoxX();

            txtAnswerText.Multiline = false;
            txtAnswerText.Border.Class = "TextBoxBorder";
            txtAnswerText.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            txtAnswerText.Name = key;
            txtAnswerText.Size = new System.Drawing.Size(398, 22);

            // A key other than key1 or key2 leaves Text unset.
            if (key == Key1) // metching answer
                txtAnswerText.Text = answer.Key1;
            else if (key == Key2)
                txtAnswerText.Text = answer.Key2;

            txtAnswerText.KeyUp += new KeyEventHandler(this.txtAnswer_KeyUp);
            txtAnswerText.TextChanged += new EventHandler(this.txtBox_TextChanged);
            txtAnswerText.Enter += new System.EventHandler(this.textBoxX1_Enter);
            
            txtAnswerText.BackColor = System.Drawing.Color.FromArgb(237, 239, 243);
            txtAnswerText.ForeColor = System.Drawing.Color.FromArgb(21, 74, 147);
            txtAnswerText.Border.BorderWidth = 0;
            txtAnswerText.FocusHighlightEnabled = true;

            // The Tag is assigned after the handlers are attached, but Text was already set above,
            // so no TextChanged runs before the Tag exists.
            txtAnswerText.Tag = answer;

            return txtAnswerText;
        }

        /*******************************************************************/
        private void txtBox_TextChanged(object sender, System.EventArgs e)
        {
            // Copies every edit into the tagged answer: a box named key1 updates Key1 and any
            // other name updates Key2. This keeps a row's text and its answer object equal while
            // typing and while the move methods swap texts.
            TextBoxX txtBox = 
                (TextBoxX)sender;

            Manip.PQP_QuizQuestionAnswer answer =
                (Manip.PQP_QuizQuestionAnswer)txtBox.Tag;

            if (txtBox.Name == Key1)
                answer.Key1 = txtBox.Text;
            else 
                answer.Key2 = txtBox.Text;
        }

        /*******************************************************************/
        private RadioButton CreateOptionButton(bool bChecked)
        {
            // Unbound option button named from the row count, for example "option1". Without a
            // handler or Tag, its state is read only by GetAnswers and the move and remove
            // methods.
            RadioButton optAnswerState = 
                new RadioButton();

            optAnswerState.Name = "option" + (this.advTreeAnswers.Nodes.Count);
            optAnswerState.Checked = bChecked;
            optAnswerState.BackColor = System.Drawing.Color.Transparent;
            optAnswerState.Size = new System.Drawing.Size(100, 20);

            return optAnswerState;                  
        }

        /*******************************************************************/
        private RadioButton CreateOptionButton(Manip.PQP_QuizQuestionAnswer answer, string key)   
        {
            // Bound option button. Only the key1 variant reads an initial state, through
            // bool.Parse of answer.Key1.
            RadioButton optAnswerState = new RadioButton();
            optAnswerState.Name = key;

            if (key == Key1)
            {
                optAnswerState.Checked = bool.Parse(answer.Key1);
            }
            
            optAnswerState.BackColor = System.Drawing.Color.Transparent;
            optAnswerState.Size = new System.Drawing.Size(100, 20);
            // The handler is attached after the initial state is set, so that state is not written
            // back. Every option button is added to the tree's parent, so WinForms auto-check
            // treats them as one group: checking one clears the others, and each cleared button's
            // handler writes "false" into its own answer.
            optAnswerState.CheckedChanged += new EventHandler(this.radioBtn_CheckedChanged);

            optAnswerState.Tag = answer;

            return optAnswerState;            
        }

        /*******************************************************************/
        private void radioBtn_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;

            Manip.PQP_QuizQuestionAnswer answer =
                (Manip.PQP_QuizQuestionAnswer)radioButton.Tag;            

            // Only a key1-named button writes back, storing lowercase "true" or "false".
            if (radioButton.Name == Key1)
                answer.Key1 = radioButton.Checked.ToString().ToLower();
        }

        #endregion

        #region create nodes

        /// <summary>
        /// Builds an unattached row from default values; the caller adds or inserts it. The row
        /// number is the current count plus one, which is right when appending but stale after an
        /// insert in the middle until RefreshAnswerIndex runs.
        /// </summary>
        private Node CreateAnswerNode(AnswerDefaultSettings defValue)
        {
            // create the node.
            Node answerNode = new Node();
            Cell answerInd = new Cell();
            Cell ctrlCell = new Cell();
            Cell answerText = new Cell();                        
            answerNode.FullRowBackground = true;

            // remove the pre added cells one by one.
            answerNode.Cells.Clear();            

            // With two rows already present, the new row is numbered 3.
            int iNodeCount = 
                this.advTreeAnswers.Nodes.Count + 1;

            // create a new cell and add it to the node .
            answerInd.Text = iNodeCount.ToString();
            // The number cell goes in first, after the clear above, so it sits at position 0 as
            // iAnswerIndexCellIndex expects.
            answerNode.Cells.Add(answerInd);
            
            TextBoxX answerText1; 
            TextBoxX answerText2;
            RadioButton answerOptBtn;
            TextBoxX answerOptBtnText;
            TextBoxX answerSeqText;
            CheckBoxX answerCheckBox;

            // The question type decides the cells after the number. Matching gets two text boxes,
            // TrueFalse and MultipleChoice an option button plus text, MultipleResponse a check
            // box plus text, and Sequence one text box; any other type leaves only the number
            // cell.
            switch (this.questionType)
            {
                case TelneRex.Quiz.PqpQuestionType.Matching:
                    answerText1 = this.CreateTextBox(defValue.AnswerKey1Text); // create the textBoxX control
                    answerText2 = this.CreateTextBox(defValue.AnswerKey2Text); // create the textBoxX control
                    // Each hosted control is added to the tree's parent control collection and
                    // then assigned to a cell. Cells are appended control first and text second,
                    // so they land at positions 1 and 2.
                    this.advTreeAnswers.Parent.Controls.Add(answerText1);
                    ctrlCell.HostedControl = answerText1;
                    this.advTreeAnswers.Parent.Controls.Add(answerText2);
                    answerText.HostedControl = answerText2;
                    answerNode.Cells.Add(ctrlCell);                    
                    answerNode.Cells.Add(answerText);
                    break;

                case TelneRex.Quiz.PqpQuestionType.TrueFalse:
                case TelneRex.Quiz.PqpQuestionType.MultipleChoice:
                    answerOptBtn = this.CreateOptionButton(defValue.CheckOn);
                    answerOptBtnText = this.CreateTextBox(defValue.AnswerKey2Text); // create the textBoxX control
                    this.advTreeAnswers.Parent.Controls.Add(answerOptBtn);
                    ctrlCell.HostedControl = answerOptBtn;
                    this.advTreeAnswers.Parent.Controls.Add(answerOptBtnText);
                    answerText.HostedControl = answerOptBtnText;
                    answerNode.Cells.Add(ctrlCell);                    
                    answerNode.Cells.Add(answerText);
                    break;

                case TelneRex.Quiz.PqpQuestionType.MultipleResponse:
                    answerCheckBox = this.CreateCheckBox(defValue.CheckOn);
                    answerOptBtnText = this.CreateTextBox(defValue.AnswerKey2Text); // create the textBoxX control
                    this.advTreeAnswers.Parent.Controls.Add(answerCheckBox);
                    ctrlCell.HostedControl = answerCheckBox;
                    this.advTreeAnswers.Parent.Controls.Add(answerOptBtnText);
                    answerText.HostedControl = answerOptBtnText;
                    answerNode.Cells.Add(ctrlCell);                    
                    answerNode.Cells.Add(answerText);
                    break;

                // A Sequence row shows AnswerKey1Text, and its single text box sits at position 1.
                case TelneRex.Quiz.PqpQuestionType.Sequence:
                    answerSeqText = this.CreateTextBox(defValue.AnswerKey1Text); // create the textBoxX control
                    this.advTreeAnswers.Parent.Controls.Add(answerSeqText);
                    ctrlCell.HostedControl = answerSeqText;                    
                    answerNode.Cells.Add(ctrlCell);
                    break;
            }                        
                        
            // return the node.
            return answerNode;
        }

        /*******************************************************************/
        private Node CreateAnswerNode(Manip.PQP_QuizQuestionAnswer answer)
        {
            // create the node.
            Node answerNode = new Node();
            // Bound version of the row builder. The layout per type is the same, but every control
            // is created from the answer, tagged with it and wired to write edits back.
            Cell answerInd = new Cell();
            Cell ctrlCell = new Cell();
            Cell answerText = new Cell();
            answerNode.FullRowBackground = true;

            // remove the pre added cells one by one.
            answerNode.Cells.Clear();
            
            // The number cell is made read-only here, unlike in the default-settings builder.
            answerInd.Editable = false;
            int iNodeCount =
                this.advTreeAnswers.Nodes.Count + 1;

            // create a new cell and add it to the node .
            answerInd.Text = iNodeCount.ToString();
            answerNode.Cells.Add(answerInd);
           
            TextBoxX matchTextBoxA;
            TextBoxX matchTextBoxB;
            RadioButton answerOptButton;
            TextBoxX answerOptText;
            CheckBoxX answerCheckBox;
            TextBoxX seqTextBox;

            switch (this.questionType)
            {
                case TelneRex.Quiz.PqpQuestionType.Matching:
                    matchTextBoxA = this.CreateTextBox(answer, Key1); // create the textBoxX control
                    matchTextBoxB = this.CreateTextBox(answer, Key2); // create the textBoxX control
                    this.advTreeAnswers.Parent.Controls.Add(matchTextBoxA);
                    ctrlCell.HostedControl = matchTextBoxA;
                    this.advTreeAnswers.Parent.Controls.Add(matchTextBoxB);
                    answerText.HostedControl = matchTextBoxB;
                    answerNode.Cells.Add(ctrlCell);
                    answerNode.Cells.Add(answerText);
                    break;

                case TelneRex.Quiz.PqpQuestionType.TrueFalse:
                case TelneRex.Quiz.PqpQuestionType.MultipleChoice:
                    answerOptButton = this.CreateOptionButton(answer, Key1);
                    answerOptText = this.CreateTextBox(answer, Key2); // create the textBoxX control
                    this.advTreeAnswers.Parent.Controls.Add(answerOptButton);
                    ctrlCell.HostedControl = answerOptButton;
                    this.advTreeAnswers.Parent.Controls.Add(answerOptText);
                    answerText.HostedControl = answerOptText;
                    answerNode.Cells.Add(ctrlCell);
                    answerNode.Cells.Add(answerText);
                    break;

                case TelneRex.Quiz.PqpQuestionType.MultipleResponse:
                    answerCheckBox = this.CreateCheckBox(answer, Key1);
                    answerOptText = this.CreateTextBox(answer, Key2); // create the textBoxX control
                    this.advTreeAnswers.Parent.Controls.Add(answerCheckBox);
                    ctrlCell.HostedControl = answerCheckBox;
                    this.advTreeAnswers.Parent.Controls.Add(answerOptText);
                    answerText.HostedControl = answerOptText;
                    answerNode.Cells.Add(ctrlCell);
                    answerNode.Cells.Add(answerText);
                    break;

                case TelneRex.Quiz.PqpQuestionType.Sequence:
                    // Sequence rows show and edit answer.Key2, while GetSequenceAnswers reports
                    // the same box's text as Key1; the Sequence insert gives both keys the same
                    // starting text.
                    seqTextBox = this.CreateTextBox(answer, Key2); // create the textBoxX control
                    this.advTreeAnswers.Parent.Controls.Add(seqTextBox);
                    ctrlCell.HostedControl = seqTextBox;                    
                    answerNode.Cells.Add(ctrlCell);
                    break;
            }                        

            // return the node.
            return answerNode;
        }

        #endregion        

        #region public methods
       
        /*******************************************************************/
        public void RefreshAnswerIndex()
        {
            // Renumbers rows 1..n in tree order. This is needed after an insert or removal,
            // because each row's number is fixed when the row is built. Example: rows numbered 1,
            // 2, 3 with the first selected; inserting below it gives 1, 4, 2, 3 until this loop
            // sets 1, 2, 3, 4.
            for (int i = 0; i < this.advTreeAnswers.Nodes.Count; i++)
            {
                this.advTreeAnswers.Nodes[i].Cells[iAnswerIndexCellIndex].Text = (i + 1).ToString();
            }
        }

        /*******************************************************************/
        public Manip.PQP_QuizQuestionAnswers GetCurrentAnswers()
        {
            Manip.PQP_QuizQuestionAnswers answers = 
                new Manip.PQP_QuizQuestionAnswers();
            return answers;
        }

        #region Add or insert nodes
        
        /*******************************************************************/
        private void InsertMultiRespOrMultiChoiceNodeUnderSelectedNode(bool bSelectAnswerText)
        {
            // Creates an unchecked answer whose text is "Alternative" plus count-plus-one, for
            // example "Alternative4" when three rows exist, then builds its bound row.
            Manip.PQP_QuizQuestionAnswer answer =
                new Manip.PQP_QuizQuestionAnswer();

            answer.Key1 = "false";
            answer.Key2 = "Alternative" + (this.advTreeAnswers.Nodes.Count + 1);
            int iNewIndex;
            Node answerNode = this.CreateAnswerNode(answer);
            // The new row goes directly below the selected one and takes the selection.
            iNewIndex = this.advTreeAnswers.SelectedIndex + 1;
            this.advTreeAnswers.Nodes.Insert(iNewIndex,
              answerNode);
            this.advTreeAnswers.SelectedNode = answerNode;

            if (bSelectAnswerText)
            {
                // Focuses the answer text box at position 2 and selects its text, so typing
                // replaces the default.
                TextBoxX txtBox =
                    (TextBoxX)answerNode.Cells[iAnswerKey2Index].HostedControl;
                txtBox.Select();
                txtBox.SelectAll();
            }

            // The answer goes into Answers at the same index as its node, keeping the list and the
            // tree aligned; Answers must already be set, as ShowAnswers does.
            this.Answers.Insert(iNewIndex, answer);            
        }

        private void InsertMatchingNodeUnderSelectedNode(bool bSelectAnswerText)
        {
            Manip.PQP_QuizQuestionAnswer answer =
                new Manip.PQP_QuizQuestionAnswer();
            int iNewIndex;
            // Same flow as the choice insert, but both sides start as "Match" plus count-plus-one,
            // for example "Match3" with two rows, and the left box at position 1 gets the focus.
            int iNextAnswer =
                this.advTreeAnswers.Nodes.Count + 1;
            answer.Key1 = "Match" + iNextAnswer;
            answer.Key2 = "Match" + iNextAnswer;
            Node answerNode = this.CreateAnswerNode(answer);
            iNewIndex = this.advTreeAnswers.SelectedIndex + 1;
            this.advTreeAnswers.Nodes.Insert(iNewIndex,
              answerNode);
            this.advTreeAnswers.SelectedNode = answerNode;

            if (bSelectAnswerText)
            {
                TextBoxX txtBox =
                    (TextBoxX)answerNode.Cells[iAnswerKey1Index].HostedControl;
                txtBox.Select();
                txtBox.SelectAll();
            }

            this.Answers.Insert(iNewIndex, answer);            
        }

        /*******************************************************************/
        private void InsertSequenceNodeUnderSelectedNode(bool bSelectAnswerText)
        {
            Manip.PQP_QuizQuestionAnswer answer =
                new Manip.PQP_QuizQuestionAnswer();
            int iNewIndex;
            // Both keys start as "Sequence" plus count-plus-one, for example "Sequence3" with two
            // rows; the row's only box, at position 1, gets the focus.
            int iNextSequence =
                this.advTreeAnswers.Nodes.Count + 1;
            answer.Key1 = "Sequence" + iNextSequence;
            answer.Key2 = "Sequence" + iNextSequence;
            Node answerNode = this.CreateAnswerNode(answer);
            iNewIndex = this.advTreeAnswers.SelectedIndex + 1;
            this.advTreeAnswers.Nodes.Insert(iNewIndex,
              answerNode);
            this.advTreeAnswers.SelectedNode = answerNode;

            if (bSelectAnswerText)
            {
                TextBoxX txtBox =
                    (TextBoxX)answerNode.Cells[iAnswerKey1Index].HostedControl;
                txtBox.Select();
                txtBox.SelectAll();
            }

            this.Answers.Insert(iNewIndex, answer); 
        }

        /*******************************************************************/
        public void InsertAnswerUnderSelectedNode(bool bSelectAnswerText)
        {
            // Caps the list at six rows; at six or more, nothing is inserted. TrueFalse has no
            // case below, so it inserts nothing either.
            if (this.advTreeAnswers.Nodes.Count >= 6)
                return;
            switch (this.questionType)
            {
                case TelneRex.Quiz.PqpQuestionType.MultipleChoice:
                case TelneRex.Quiz.PqpQuestionType.MultipleResponse:
                    this.InsertMultiRespOrMultiChoiceNodeUnderSelectedNode(bSelectAnswerText);
                    break;

                case TelneRex.Quiz.PqpQuestionType.Matching:
                    this.InsertMatchingNodeUnderSelectedNode(bSelectAnswerText);
                    break;

                case TelneRex.Quiz.PqpQuestionType.Sequence:
                    this.InsertSequenceNodeUnderSelectedNode(bSelectAnswerText);
                    break;
            }
        }        

        /*******************************************************************/
        public void AddMultipleResponseAnswer(string sDefaultAnswerText, bool bChecked,
            bool bSelectAnswerText)
        {
            // Appends an unbound row. Its layout follows the current questionType rather than this
            // method's name, so the type must already be MultipleResponse for the check box and
            // text box to exist. The default text goes into the box at position 2.
            AnswerDefaultSettings defVal = new AnswerDefaultSettings();
            defVal.CheckOn = bChecked;
            defVal.AnswerKey2Text = sDefaultAnswerText;
            
            Node multiRespNode = this.CreateAnswerNode(defVal);
            this.advTreeAnswers.Nodes.Add(multiRespNode);
            this.advTreeAnswers.SelectedNode = multiRespNode;

            if (bSelectAnswerText)
            {
                TextBoxX txtBox =
                    (TextBoxX)multiRespNode.Cells[2].HostedControl;
                txtBox.Select();
                txtBox.SelectAll();
            }
        }

        /*******************************************************************/
        public void AddMultipleResponseAnswer(Manip.PQP_QuizQuestionAnswer answer,
            bool bSelectAnswerText)
        {            
            // Appends a bound row for an existing answer, with the check state taken from
            // answer.Key1. ShowAnswers uses this overload.
            Node multiRespNode = this.CreateAnswerNode(answer);
            this.advTreeAnswers.Nodes.Add(multiRespNode);
            this.advTreeAnswers.SelectedNode = multiRespNode;

            if (bSelectAnswerText)
            {
                TextBoxX txtBox =
                    (TextBoxX)multiRespNode.Cells[2].HostedControl;
                txtBox.Select();
                txtBox.SelectAll();
            }
        }

        /*******************************************************************/
        public void AddMultipleChoiceAnswer(string sDefaultAnswerText, 
            bool bChecked, bool bSelectAnswerText)
        {
            // bChecked becomes the option button's initial state, and the text goes into the box
            // at position 2; as with every Add method, the cells follow questionType.
            AnswerDefaultSettings defVal = new AnswerDefaultSettings();
            defVal.CheckOn = bChecked;
            defVal.AnswerKey2Text = sDefaultAnswerText;
            
            Node multiChoiceNode = this.CreateAnswerNode(defVal);
            this.advTreeAnswers.Nodes.Add(multiChoiceNode);
            this.advTreeAnswers.SelectedNode = multiChoiceNode;

            if (bSelectAnswerText)
            {
                TextBoxX txtBox =
                    (TextBoxX)multiChoiceNode.Cells[2].HostedControl;
                txtBox.Select();
                txtBox.SelectAll();
            }
        }

        /*******************************************************************/
        public void AddMultipleChoiceAnswer(
            Manip.PQP_QuizQuestionAnswer answer, bool bSelectAnswerText)
        {
            AnswerDefaultSettings defVal = new AnswerDefaultSettings();
                                   
            // Appends a bound row for an existing answer; the option button's state comes from
            // answer.Key1.
            Node multiChoiceNode = this.CreateAnswerNode(answer);
            this.advTreeAnswers.Nodes.Add(multiChoiceNode);
            this.advTreeAnswers.SelectedNode = multiChoiceNode;

            if (bSelectAnswerText)
            {
                TextBoxX txtBox =
                    (TextBoxX)multiChoiceNode.Cells[2].HostedControl;
                txtBox.Select();
                txtBox.SelectAll();
            }
        }

        /*******************************************************************/
        public Node AddMatchingAnswer(string sText1, string sText2,
            bool bSelectAnswerText)
        {
            // The left text fills position 1 and the right text position 2, and the left box gets
            // the focus when requested. The appended node is returned to the caller.
            AnswerDefaultSettings defVal = new AnswerDefaultSettings();
            defVal.AnswerKey1Text = sText1;
            defVal.AnswerKey2Text = sText2;

            Node matchingNode = this.CreateAnswerNode(defVal);
            this.advTreeAnswers.Nodes.Add(matchingNode);
            this.advTreeAnswers.SelectedNode = matchingNode;

            if (bSelectAnswerText)
            {
                TextBoxX txtBox =
                    (TextBoxX)matchingNode.Cells[1].HostedControl;
                txtBox.Select();
                txtBox.SelectAll();
            }

            return matchingNode;
        }

        /*******************************************************************/
        public Node AddMatchingAnswer(Manip.PQP_QuizQuestionAnswer answer,
            bool bSelectAnswerText)
        {
            AnswerDefaultSettings defVal = new AnswerDefaultSettings();
            defVal.AnswerKey1Text = answer.Key1;
            defVal.AnswerKey2Text = answer.Key2;

            Node matchingNode = 
                this.CreateAnswerNode(answer);
            this.advTreeAnswers.Nodes.Add(matchingNode);
            this.advTreeAnswers.SelectedNode = matchingNode;

            if (bSelectAnswerText)
            {
                TextBoxX txtBox =
                    (TextBoxX)matchingNode.Cells[1].HostedControl;
                txtBox.Select();
                txtBox.SelectAll();
            }

            // Only this path also stores the answer on the node itself, besides its controls.
            matchingNode.Tag = answer;
            return matchingNode;
        }

        /*******************************************************************/
        public void ShowAnswers()
        {            
                // Takes Answers from Question and appends one row per answer in list order, so
                // rows come out numbered 1..n without a refresh. Rows are added after any existing
                // ones, because the tree is not cleared first. The builder is picked by
                // Question.Type but the cells by questionType, so both must name the same type; a
                // type with no case adds no rows.
                this.Answers = this.Question.Answers;

            switch (this.Question.Type)
            {
                case TelneRex.Quiz.PqpQuestionType.Matching:
                    foreach (Manip.PQP_QuizQuestionAnswer answer in 
                        this.Answers)
                    {
                        this.AddMatchingAnswer(answer, false);
                    }
                    break;

                case TelneRex.Quiz.PqpQuestionType.Sequence:
                    foreach (Manip.PQP_QuizQuestionAnswer answer in
                        this.Answers)
                    {
                        this.AddSequenceAnswer(answer, false);
                    }
                    break;

                case TelneRex.Quiz.PqpQuestionType.TrueFalse:
                case TelneRex.Quiz.PqpQuestionType.MultipleChoice:
                    foreach (Manip.PQP_QuizQuestionAnswer answer in
                        this.Answers)
                    {
                        this.AddMultipleChoiceAnswer(answer, false);
                    }
                    break;

                case TelneRex.Quiz.PqpQuestionType.MultipleResponse:
                    foreach (Manip.PQP_QuizQuestionAnswer answer in
                        this.Answers)
                    {
                        this.AddMultipleResponseAnswer(answer, false);
                    }
                    break;

            }            
        }        

        /*******************************************************************/
        public void AddSequenceAnswer(string sText1, 
            bool bSelectAnswerText)
        {
            // The text goes into the row's single box at position 1.
            AnswerDefaultSettings defVal = new AnswerDefaultSettings();
            defVal.AnswerKey1Text = sText1;            

            Node sequenceNode = this.CreateAnswerNode(defVal);
            this.advTreeAnswers.Nodes.Add(sequenceNode);
            this.advTreeAnswers.SelectedNode = sequenceNode;

            if (bSelectAnswerText)
            {
                TextBoxX txtBox =
                    (TextBoxX)sequenceNode.Cells[1].HostedControl;
                txtBox.Select();
                txtBox.SelectAll();
            }
        }

        /*******************************************************************/
        public Node AddSequenceAnswer(Manip.PQP_QuizQuestionAnswer answer,
            bool bSelectAnswerText)
        {
            // Appends and returns a bound sequence row whose box edits answer.Key2.
            Node sequenceNode =
                this.CreateAnswerNode(answer);
            this.advTreeAnswers.Nodes.Add(sequenceNode);
            this.advTreeAnswers.SelectedNode = sequenceNode;

            if (bSelectAnswerText)
            {
                TextBoxX txtBox =
                    (TextBoxX)sequenceNode.Cells[1].HostedControl;
                txtBox.Select();
                txtBox.SelectAll();
            }

            return sequenceNode;
        }

        #endregion       
        
        #region Move Nodes

        /*******************************************************************/
        private void MoveSelectedMultiRespAnswerUpOrDown(
            bool bMoveQuestionUp)
        {

            // Moves the selected answer by swapping contents with its neighbour rather than moving
            // nodes: the text at position 2 and the check state at position 1 are exchanged. The
            // selection then moves to the neighbour, so the content appears to travel with the
            // highlight.
            Node currentNode = null;
            Node nodeToSwitch = null;

            currentNode = this.advTreeAnswers.SelectedNode;

            if (bMoveQuestionUp)
            {
                nodeToSwitch = currentNode.PrevNode;
            }
            else
            {
                nodeToSwitch = currentNode.NextNode;
            }

            // At the first row moving up, or the last row moving down, the neighbour is null and
            // nothing changes.
            if (currentNode != null && nodeToSwitch != null)
            {
                string prevAnswerValue;
                bool prevAnswer_CheckBoxState;

                // For bound rows, each assignment below raises that control's change handler, so
                // the tagged answer objects swap their Key1 and Key2 values too while Answers
                // keeps its order.
                prevAnswerValue =
                    ((TextBoxX)currentNode.Cells[2].HostedControl).Text;
                prevAnswer_CheckBoxState =
                    ((CheckBoxX)currentNode.Cells[1].HostedControl).Checked;

                ((TextBoxX)currentNode.Cells[2].HostedControl).Text =
                    ((TextBoxX)nodeToSwitch.Cells[2].HostedControl).Text;
                ((CheckBoxX)currentNode.Cells[1].HostedControl).Checked =
                    ((CheckBoxX)nodeToSwitch.Cells[1].HostedControl).Checked;
                ((TextBoxX)nodeToSwitch.Cells[2].HostedControl).Text = prevAnswerValue;
                ((CheckBoxX)nodeToSwitch.Cells[1].HostedControl).Checked = prevAnswer_CheckBoxState;

                // The tree takes focus before the selection moves, so the highlighted row is the
                // one the content moved into.
                this.advTreeAnswers.Select();
                this.advTreeAnswers.SelectedNode = nodeToSwitch; 

            }
        }

        /*******************************************************************/
        private void MoveSelectedMultiChoiceAnswerUpOrDown(
            bool bMoveQuestionUp)
        {

            // Same swap as the multiple-response move, with an option button at position 1; used
            // for both TrueFalse and MultipleChoice.
            Node currentNode = null;
            Node nodeToSwitch = null;

            currentNode = this.advTreeAnswers.SelectedNode;

            if (bMoveQuestionUp)
            {
                nodeToSwitch = currentNode.PrevNode;
            }
            else
            {
                nodeToSwitch = currentNode.NextNode;
            }

            if (currentNode != null && nodeToSwitch != null)
            {
                string prevAnswerValue;
                bool prevAnswer_OptionButtonState;

                prevAnswerValue =
                    ((TextBoxX)currentNode.Cells[2].HostedControl).Text;
                prevAnswer_OptionButtonState =
                    ((RadioButton)currentNode.Cells[1].HostedControl).Checked;

                ((TextBoxX)currentNode.Cells[2].HostedControl).Text =
                    ((TextBoxX)nodeToSwitch.Cells[2].HostedControl).Text;
                ((RadioButton)currentNode.Cells[1].HostedControl).Checked =
                    ((RadioButton)nodeToSwitch.Cells[1].HostedControl).Checked;
                ((TextBoxX)nodeToSwitch.Cells[2].HostedControl).Text = prevAnswerValue;
                ((RadioButton)nodeToSwitch.Cells[1].HostedControl).Checked = prevAnswer_OptionButtonState;

                this.advTreeAnswers.Select();
                this.advTreeAnswers.SelectedNode = nodeToSwitch;

            }
        }

        /*******************************************************************/
        private void MoveSelectedMatchingAnswerUpOrDown(
            bool bMoveQuestionUp)
        {

            // Swaps both text boxes of the two rows; no check state is involved.
            Node currentNode = null;
            Node nodeToSwitch = null;

            currentNode = this.advTreeAnswers.SelectedNode;

            if (bMoveQuestionUp)
            {
                nodeToSwitch = currentNode.PrevNode;
            }
            else
            {
                nodeToSwitch = currentNode.NextNode;
            }

            if (currentNode != null && nodeToSwitch != null)
            {
                string prevAnswer1, prevAnswer2;

                prevAnswer1 =
                    ((TextBoxX)currentNode.Cells[1].HostedControl).Text;
                prevAnswer2 =
                    ((TextBoxX)currentNode.Cells[2].HostedControl).Text;

                ((TextBoxX)currentNode.Cells[1].HostedControl).Text =
                    ((TextBoxX)nodeToSwitch.Cells[1].HostedControl).Text;
                ((TextBoxX)currentNode.Cells[2].HostedControl).Text =
                    ((TextBoxX)nodeToSwitch.Cells[2].HostedControl).Text;
                ((TextBoxX)nodeToSwitch.Cells[1].HostedControl).Text = prevAnswer1;
                ((TextBoxX)nodeToSwitch.Cells[2].HostedControl).Text = prevAnswer2;

                this.advTreeAnswers.Select();
                this.advTreeAnswers.SelectedNode = nodeToSwitch;

            }
        }

        /*******************************************************************/
        private void MoveSelectedSequenceAnswerUpOrDown(
            bool bMoveQuestionUp)
        {

            // Swaps only the single text at position 1, then selects the neighbour.
            Node currentNode = null;
            Node nodeToSwitch = null;

            currentNode = this.advTreeAnswers.SelectedNode;

            if (bMoveQuestionUp)
            {
                nodeToSwitch = currentNode.PrevNode;
            }
            else
            {
                nodeToSwitch = currentNode.NextNode;
            }

            if (currentNode != null && nodeToSwitch != null)
            {
                string prevAnswer1;

                prevAnswer1 =
                    ((TextBoxX)currentNode.Cells[1].HostedControl).Text;

                ((TextBoxX)currentNode.Cells[1].HostedControl).Text =
                    ((TextBoxX)nodeToSwitch.Cells[1].HostedControl).Text;
                
                ((TextBoxX)nodeToSwitch.Cells[1].HostedControl).Text = prevAnswer1;
                
                this.advTreeAnswers.Select();
                this.advTreeAnswers.SelectedNode = nodeToSwitch;

            }
        }

        #endregion

        /*******************************************************************/
        public void RemoveSelectedAnswer()
        {
            // Removes the selected row and its answer at the same index. For MultipleChoice, if
            // the removed row's option is checked, the check first passes to row 1 when row 0 is
            // removed, otherwise to row 0, provided that row exists. Example: three rows with row
            // 0 checked; removing it checks row 1, which becomes the new first row.
            int iRemoveIndex =
                this.advTreeAnswers.SelectedIndex;
            int iNewCheckedIndex = (iRemoveIndex == 0) ? 1 : 0;

            if (this.Question.Type  == TelneRex.Quiz.PqpQuestionType.MultipleChoice &&
                iNewCheckedIndex < this.advTreeAnswers.Nodes.Count &&
                ((RadioButton)advTreeAnswers.SelectedNode.Cells[iAnswerKey1Index].HostedControl).Checked)
            {
                ((RadioButton) this.advTreeAnswers.Nodes[iNewCheckedIndex].Cells[iAnswerKey1Index].HostedControl).Checked = true;
            }

            // Row numbers are not refreshed here, so RefreshAnswerIndex has to run afterwards for
            // the labels to read 1..n again.
            this.advTreeAnswers.SelectedNode.Remove();
            this.advTreeAnswers.Select();

            // Removing at the same index as the removed node keeps Answers aligned with the
            // remaining rows.
            this.Answers.RemoveAt(iRemoveIndex);
        }

        /*******************************************************************/
        public void MoveSelectedAnswerUpOrDown(
            bool bMoveQuestionUp) // else move down
        {
            // Dispatches on questionType; types without a case are ignored.
            switch (this.questionType)
            {
                case TelneRex.Quiz.PqpQuestionType.MultipleChoice:
                case TelneRex.Quiz.PqpQuestionType.TrueFalse:
                    this.MoveSelectedMultiChoiceAnswerUpOrDown(
                        bMoveQuestionUp);
                    break;
                case TelneRex.Quiz.PqpQuestionType.MultipleResponse:
                    this.MoveSelectedMultiRespAnswerUpOrDown(
                        bMoveQuestionUp);
                    break;

                case TelneRex.Quiz.PqpQuestionType.Matching:
                    this.MoveSelectedMatchingAnswerUpOrDown(
                        bMoveQuestionUp);
                    break;

                case TelneRex.Quiz.PqpQuestionType.Sequence:
                    this.MoveSelectedSequenceAnswerUpOrDown(
                        bMoveQuestionUp);
                    break;
                default:
                    break;
            }
        }

        #region GetAnswers

        /*******************************************************************/
        private Manip.PQP_QuizQuestionAnswers GetMultiChoiceAnswers()
        {
            // Builds new answer objects from the controls in row order: Key1 is the option state
            // as lowercase "true" or "false" and Key2 the text at position 2. These objects are
            // newly created, apart from those in Answers.
            Manip.PQP_QuizQuestionAnswers answers =
                new Manip.PQP_QuizQuestionAnswers();

            for (int i = 0; i < this.advTreeAnswers.Nodes.Count; i++)
            {
                Manip.PQP_QuizQuestionAnswer answer =
                    new Manip.PQP_QuizQuestionAnswer();
                answer.Key1 = ((RadioButton)this.advTreeAnswers.Nodes[i].Cells[1].HostedControl).Checked.ToString().ToLower();
                answer.Key2 = ((TextBoxX)this.advTreeAnswers.Nodes[i].Cells[2].HostedControl).Text;
                answers.Add(answer);
            }

            return answers;

        }

        /*******************************************************************/
        private Manip.PQP_QuizQuestionAnswers GetMultiRespAnswers()
        {
            // Same shape as the multiple-choice reader, with the check box state at position 1.
            Manip.PQP_QuizQuestionAnswers answers =
                new Manip.PQP_QuizQuestionAnswers();

            for (int i = 0; i < this.advTreeAnswers.Nodes.Count; i++)
            {
                Manip.PQP_QuizQuestionAnswer answer =
                    new Manip.PQP_QuizQuestionAnswer();
                answer.Key1 = ((CheckBoxX)this.advTreeAnswers.Nodes[i].Cells[1].HostedControl).Checked.ToString().ToLower();
                answer.Key2 = ((TextBoxX)this.advTreeAnswers.Nodes[i].Cells[2].HostedControl).Text;
                answers.Add(answer);
            }

            return answers;
        }

        /*******************************************************************/
        private Manip.PQP_QuizQuestionAnswers GetMatchingAnswers()
        {
            // Key1 comes from the left box and Key2 from the right box.
            Manip.PQP_QuizQuestionAnswers answers =
                new Manip.PQP_QuizQuestionAnswers();

            for (int i = 0; i < this.advTreeAnswers.Nodes.Count; i++)
            {
                Manip.PQP_QuizQuestionAnswer answer =
                    new Manip.PQP_QuizQuestionAnswer();
                answer.Key1 = ((TextBoxX)this.advTreeAnswers.Nodes[i].Cells[1].HostedControl).Text;
                answer.Key2 = ((TextBoxX)this.advTreeAnswers.Nodes[i].Cells[2].HostedControl).Text;
                answers.Add(answer);
            }

            return answers;
        }

        /*******************************************************************/
        private Manip.PQP_QuizQuestionAnswers GetSequenceAnswers()
        {
            // Only Key1 is set, from the single box at position 1.
            Manip.PQP_QuizQuestionAnswers answers =
                new Manip.PQP_QuizQuestionAnswers();

            for (int i = 0; i < this.advTreeAnswers.Nodes.Count; i++)
            {
                Manip.PQP_QuizQuestionAnswer answer =
                    new Manip.PQP_QuizQuestionAnswer();
                answer.Key1 = ((TextBoxX)this.advTreeAnswers.Nodes[i].Cells[1].HostedControl).Text;
                answers.Add(answer);
            }

            return answers;
        }

        #endregion

        /*******************************************************************/
        public Manip.PQP_QuizQuestionAnswers GetAnswers()
        {
            // Reads the rows in display order, so earlier moves and inserts show in the result.
            // For a type with no case below, the result stays null.
            Manip.PQP_QuizQuestionAnswers answers = null;
            switch (this.questionType)
            {
                case TelneRex.Quiz.PqpQuestionType.MultipleResponse:
                    answers = this.GetMultiRespAnswers();
                    break;
                case TelneRex.Quiz.PqpQuestionType.TrueFalse:
                case TelneRex.Quiz.PqpQuestionType.MultipleChoice:
                    answers = this.GetMultiChoiceAnswers();
                    break;
                case TelneRex.Quiz.PqpQuestionType.Matching:
                    answers = this.GetMatchingAnswers();
                    break;

                case TelneRex.Quiz.PqpQuestionType.Sequence:
                    answers = this.GetSequenceAnswers();
                    break;
            }

            return answers;
        }

        /*******************************************************************/
        private void txtAnswer_KeyUp(object sender, KeyEventArgs e)
        {
            // TrueFalse lists take no Enter-key inserts.
            if (this.questionType == TelneRex.Quiz.PqpQuestionType.TrueFalse)
                return;
            // Enter inserts a bound row below the selected one with its text selected, renumbers
            // every row, then raises AnswerInserted. The renumbering and the event happen even
            // when the six-row cap blocked the insert.
            if (e.KeyCode == Keys.Enter)
            {
                this.InsertAnswerUnderSelectedNode(true);
                this.RefreshAnswerIndex();
                if (AnswerInserted != null)
                    AnswerInserted();
            }
        }        

        #endregion

        #endregion
    }
}
