/*
 * Exception thrown by PQP_Quiz's SaveAs and Export for a missing directory.
 */
using System;

namespace ZendaVik.PowerQuizPoint.Manip
{
    public class PqpQuizException : ApplicationException
    {
        public PqpQuizException(string message)
            : base(message)
        {

        }
    }
}
