/*
 * Answers whether a row already exists in s_report for the current user's form and object at a
 * given year and period.
 */
using System.Data.SqlClient;
using Belrenix.Common;

namespace Belrenix.MetaData.DBXML
{
    public class DBXmlReportChecker : IReportChecker
    {
        private long _form;
        private long _obj;
        private IDBContext _context;

        public DBXmlReportChecker(IContext context)
        {
            // Session["UserCode"] must hold a boxed long, or the cast throws. The form code comes
            // from the UserData stored in the session under the name held in context["UserData"].
            // It stays 0 when no such data is stored.
            _obj = (long)context.Session["UserCode"];
            _context = context as IDBContext;

            string dataName = context["UserData"];
            UserData data = context.Session[dataName] as UserData;
            if (data != null)
                _form = data.Form.Kod;
        }

        public bool CheckExists(int year, int period)
        {
            // A zero form code, or a context that is not an IDBContext, means no query runs and
            // the report counts as absent.
            if (_form == 0 || _context == null)
                return false;

            using (SqlCommand command = new SqlCommand())
            {
                command.Connection = (SqlConnection)_context.Connection;
                command.CommandText = "select * from s_report where [form]=@FORM and [okpo]=@OBJ and [god]=@GOD and [mes]=@MES";
                command.Parameters.AddWithValue("@FORM", _form);
                command.Parameters.AddWithValue("@OBJ", _obj);
                command.Parameters.AddWithValue("@GOD", year);
                command.Parameters.AddWithValue("@MES", period);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                        return true;
                }
            }

            return false;
        }
    }
}
