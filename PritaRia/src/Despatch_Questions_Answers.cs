/*
 * Stores one user's answer, held as a string, to a question for a given manifest, each linked by
 * Guid.
 */
using System;

namespace PritaRia
{
    public class Despatch_Questions_Answers
    {
        public Guid ID;
        public Guid Question;
        public Guid Manifest;
        public Guid User;
        public string Answer;

        public Despatch_Questions_Answers()
        {
        }

    }
}
