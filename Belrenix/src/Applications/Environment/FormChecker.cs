/*
 * Supplies the form check for a session; CheckForm accepts every form code by returning true.
 */
using System;
using Belrenix.MetaData;

namespace Belrenix.Applications.Environment
{
    class FormChecker : IFormChecker
    {
        #region IFormChecker Members

        public bool CheckForm(long formCode)
        {
            return true;
        }

        #endregion
    }
}
