/*
 * Carries an operation's outcome as a success flag, a main message and error details.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Data.SqlClient;

namespace VelriRex.Database
{
    public class OperationResults
    {
        /// <summary>
        /// Public fields with no constructor start as false and null until a caller sets them.
        /// </summary>
        public Boolean IsSuccessful;
        public string MainMessage;
        public string ErrorDetails;
    }
}
