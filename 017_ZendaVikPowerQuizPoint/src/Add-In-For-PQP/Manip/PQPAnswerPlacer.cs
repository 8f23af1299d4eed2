/*
 * Computes slide coordinates for the answer shapes of one quiz question. A caller sets the four
 * Initial properties, then calls CalculatePositions with the question type and its answers. The
 * method appends one Answer per answer to the shared Answers collection and does not clear it
 * first, so a second call adds after the first set. True/false, multiple choice and multiple
 * response answers stack down one column, or alternate between two columns when there are more
 * than four. Matching and sequence answers form rows with a left and a right shape, and the
 * right-side tops are shuffled.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using ZendaVik.PowerQuizPoint.Common;
using ZendaVik.PowerQuizPoint.ImportExportUtility;
using PqpQuestionType = ZendaVik.TelneRex.Quiz.PqpQuestionType;

namespace ZendaVik.PowerQuizPoint.Manip
{
    /// <summary>
    /// Left and Top place the left (or only) shape; RightShapeLeft and RightShapeTop are set only
    /// for matching and sequence questions and stay 0 otherwise.
    /// </summary>
    class Answer
    {
        public float Left { get; set; }
        public float Top { get; set; }
        public  float RightShapeLeft { get; set; }
        public float RightShapeTop { get; set; }
    }

    /// <summary>
    /// Typed wrapper over CollectionBase so callers get Answer items without casting; the indexer's
    /// cast throws if something other than an Answer was stored through the base list.
    /// </summary>
    class Answers : System.Collections.CollectionBase
    {
        
        public  Answer this[int index]
        {
            get
            {
                return (Answer)List[index];
            }
            set
            {
                List[index] = value;
            }
        }
        public void Add(Answer value)
        {
            List.Add(value);
        }

        public void Remove(Answer value)
        {
            List.Remove(value);
        }
    }

    

    class PQPAnswerPlacer
    {
        public float InitialLeftAnswerLeft { get; set; }
        public float InitialLeftAnswerTop { get; set; }
        public float InitialRightAnswerLeft { get; set; }
        public float InitialRightAnswerTop { get; set; }

        public Answers Answers
        {
            get { return _answersField; }
            set { _answersField = value; }
        }

        Answers _answersField = new Answers();

        public void CalculatePositions(PqpQuestionType pqpAnswerType, PQP_QuizQuestionAnswers pqpAnswers)
        {
            int len = pqpAnswers.Count;
            float answerHeight = (float)28.5;
            int answerGap = 22;
            bool containsSecondColumn = false;
            if ((PqpQuestionType.TrueFalse == pqpAnswerType)
                ||(PqpQuestionType.MultipleChoice==pqpAnswerType)
               || (PqpQuestionType.MultipleResponse == pqpAnswerType))
            {
                float leftTopXPos = InitialLeftAnswerLeft;
                float leftTopYPos =  InitialLeftAnswerTop;
                float leftBotXPos = InitialRightAnswerLeft;
                float leftBotYPos = InitialRightAnswerTop;
                // More than four answers switches to two columns: odd indices go to the right
                // column and even ones to the left, each column advancing by 28.5 + 22 = 50.5. For
                // five answers with left top T and right top R, indices 0, 2 and 4 sit at T,
                // T+50.5 and T+101, and indices 1 and 3 sit at R and R+50.5.
                if(4<len)
                {
                    containsSecondColumn = true;
                }
                for (int i = 0; i < len; i++)
                {
                    Answer ans = new Answer();      
                    if (containsSecondColumn && 1 == (i % 2))
                    {
                        ans.Left = leftBotXPos;
                        ans.Top = leftBotYPos;
                        leftBotYPos =leftBotYPos+ answerHeight + answerGap;
                    }
                    else
                    {

                        ans.Left = leftTopXPos;
                        ans.Top = leftTopYPos;
                        leftTopYPos =leftTopYPos+ answerHeight + answerGap;
                    }
                    _answersField.Add(ans);
                }
                return;
            }
            // Rows use a 33 + 16 = 49 step starting at the left top, and the right shape starts on
            // the same row as its left shape. Any question type other than the five handled here
            // adds nothing.
            if ((PqpQuestionType.Matching == pqpAnswerType) || (PqpQuestionType.Sequence==pqpAnswerType))
            {
                answerHeight = (float)33.0;
                answerGap = 16;
                float leftXPos = InitialLeftAnswerLeft;
                float rightXPos = InitialRightAnswerLeft;
                float maxY = InitialLeftAnswerTop;
                System.Random rand = new Random();
                for (int i = 0; i < len; i++)
                {
                    Answer ans = new Answer { Left = leftXPos, RightShapeLeft = rightXPos };
                    ans.RightShapeTop = ans.Top = maxY;
                    maxY = maxY + answerHeight + answerGap;
                    _answersField.Add(ans);
                    // Inside-out shuffle: Next(i + 1) returns 0..i, and swapping the new row's
                    // right top with that row's top gives a random order of right-side tops while
                    // the left shapes keep their order. The indexing relies on the collection
                    // being empty when the call starts, since i counts only this call's answers.
                    int val = rand.Next(i + 1);
                    if (val != i)
                    {
                        var temp = _answersField[i].RightShapeTop;
                        _answersField[i].RightShapeTop = _answersField[val].RightShapeTop;
                        _answersField[val].RightShapeTop = temp;
                    }

                }
                return;
            }
        }
        
    }

}
