/*
 * Data holder for one answer string, linked by Guid to an answer header and a question.
 */
using System;

namespace PritaRia
{
    public class Product_Label_Check_Answer_Detail
    {
        public Guid ID;
        public Guid AnswerHeader;
        public Guid Question;
        public string Answer;
    }
}
