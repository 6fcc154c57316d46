/*
 * Keeps one shared SQLite connection to a database file in the program-data folder, and can also
 * open and close separate connections for any connection string. The REGISTER methods store
 * settings in tb_environ and read them back, each touching one or two columns. They all use
 * sql_conn, so SQL_Connect(bool) must succeed before they are called. None of them catch
 * exceptions, so a null or closed connection, or a failing query, throws to the caller.
 * SetRegisterPassword and GetPassword also keep clsGlobal.g_IsSavePasswordToServer in step with
 * column data04.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;

using clsCommon;
using clsLog;
using clsLang;
using clsGlobal;

namespace clsSQLite
{
    public class clsSQLite
    {
        #region "New structure"
        /// <summary>
        /// Built once when the type initializes, from g_ProgramDataProdFolder as it is at that
        /// moment. The connect and close error logs also write this path.
        /// </summary>
        private static string sql_szConn = "Data Source=" + clsGlobal.clsGlobal.g_ProgramDataProdFolder + "\\screenwm.db3";
        /// <summary>
        /// Null until SQL_Connect(bool) succeeds, and set back to null when it fails. SQL_Close
        /// closes the connection but keeps the reference, so IsConnectionDB(bool) still returns
        /// true after a close.
        /// </summary>
        public static SQLiteConnection sql_conn = null;

        #region SQLite Basic Operation

        /// <summary>
        /// Each call assigns a new connection to sql_conn and does not close the one it held
        /// before. On failure it logs the error and shows the error box only when bDisplayMessage
        /// is true. It returns false and leaves sql_conn null.
        /// </summary>
        public static bool SQL_Connect(bool bDisplayMessage)
        {
            try
            {
                sql_conn = new SQLiteConnection(sql_szConn);
                sql_conn.Open();

                return true;
            }
            catch(Exception ex)
            {
                sql_conn = null;
                string szMessage = "", szError = "";

                if(bDisplayMessage == true)
                {
                    szMessage = clsLang.clsLang.msg_db_error;

                    clsCommon.main.ShowMyMessageBox(null, szMessage + "\n" + ex.Message, MessageBoxButtons.OK, clsCommon.main.MessageType.Error);
                }
                szError = string.Format("Exception on SQL_Connect. DB={0} Eror={1}", sql_szConn, ex.Message);
                clsLog.main.WriteLogFile(szError, clsLog.main.LogType.Error);

                return false;
            }
        }

        /// <summary>
        /// Opens a separate connection from the caller's connection string and leaves sql_conn
        /// alone. The caller owns the result and closes it through SQL_Close(SQLiteConnection).
        /// Returns null after logging when the open fails.
        /// </summary>
        public static SQLiteConnection SQL_Connect(string szDBPath)
        {
            SQLiteConnection sql_TmpConn = null;

            try
            {
                sql_TmpConn = new SQLiteConnection(szDBPath);
                sql_TmpConn.Open();

                return sql_TmpConn;
            }
            catch(Exception ex)
            {
                sql_TmpConn = null;
                string szError = "";

                szError = string.Format("Exception on SQL_Connect. DB={0} Eror={1}", szDBPath, ex.Message);
                clsLog.main.WriteLogFile(szError, clsLog.main.LogType.Error);

                return null;
            }
        }

        /// <summary>
        /// When sql_conn is null, the Close call throws NullReferenceException; it is caught and
        /// logged, and the method returns false.
        /// </summary>
        public static bool SQL_Close()
        {
            try
            {
                sql_conn.Close();
                return true;
            }
            catch(Exception ex)
            {
                string szError = "";

                szError = string.Format("Exception on SQL_Close. DB={0} Eror={1}", sql_szConn, ex.Message);
                clsLog.main.WriteLogFile(szError, clsLog.main.LogType.Error);

                return false;
            }
        }

        /// <summary>
        /// A null tmpConn ends in the catch in the same way and returns false. The log line has no
        /// path, because this method does not know the connection string.
        /// </summary>
        public static bool SQL_Close(SQLiteConnection tmpConn)
        {
            try
            {
                tmpConn.Close();
                return true;
            }
            catch(Exception ex)
            {
                string szError = "";

                szError = string.Format("Exception on SQL_Close. Eror={0}", ex.Message);
                clsLog.main.WriteLogFile(szError, clsLog.main.LogType.Error);

                return false;
            }
        }

        /// <summary>
        /// Checks only that sql_conn is not null, not whether it is still open. Shows the database
        /// error box when there is no connection and bDisplayMessage is true.
        /// </summary>
        public static bool IsConnectionDB(bool bDisplayMessage)
        {
            if(sql_conn != null)
                return true;

            string szError = "";
            szError = clsLang.clsLang.msg_db_error;

            if(bDisplayMessage == true)
            {
                clsCommon.main.ShowMyMessageBox(null, szError, MessageBoxButtons.OK, clsCommon.main.MessageType.Error);
            }

            return false;
        }

        /// <summary>
        /// Only a null test: no message and no log, unlike the overload above.
        /// </summary>
        public static bool IsConnectionDB(SQLiteConnection tmpConn)
        {
            if(tmpConn != null)
                return true;

            return false;
        }
        #endregion
        
        #region REGISTER(WIN32)
        /********** Register 상태 **********/
        public static bool SetRegisterStstus(int dwStatus)
        {
            int dwRecordCount = 0;

            string szQuery = "";
            // Every Set method first counts the rows. If the table has rows, the update has no
            // WHERE clause and changes the column in every row. If it is empty, it inserts one row
            // with only that column set.
            szQuery = "select count(*) from tb_environ ";
            
            SQLiteCommand cmd = new SQLiteCommand(szQuery, sql_conn);
            SQLiteDataReader dr = cmd.ExecuteReader();

            // count(*) always returns exactly one row, so this loop reads a single value.
            while(dr.Read())
            {
                dwRecordCount = dr.GetInt32(0);
            }

            dr.Close();

            // Check Record
            if(dwRecordCount > 0)
            {
                szQuery = "update tb_environ ";
                // dwStatus is written into the SQL text as a number; for example, 3 gives "update
                // tb_environ set status =3".
                szQuery += "set status =" + dwStatus.ToString() + " ";

                cmd = new SQLiteCommand(szQuery, sql_conn);
                cmd.ExecuteNonQuery();
            }
            else
            {
                szQuery = "insert into tb_environ (status) ";
                szQuery += "values ( " + dwStatus.ToString() + ") ";

                cmd = new SQLiteCommand(szQuery, sql_conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        public static bool GetStatusCode(ref int dwStatus)
        {
            string szQuery = "";

            // Stays 0 when the table is empty. With several rows, the value from the last row read
            // wins. The method returns true either way.
            dwStatus = 0;
            szQuery = "select status from tb_environ ";

            SQLiteCommand cmd = new SQLiteCommand(szQuery, sql_conn);
            SQLiteDataReader dr = cmd.ExecuteReader();

            // Closed in finally, so a failing read does not leave the shared connection busy.
            try
            {
                while(dr.Read())
                {
                    // A direct unboxing cast: it works only when the reader gives back a boxed
                    // int. A NULL status, for example in a row inserted by a different Set method,
                    // throws InvalidCastException.
                    dwStatus = (int)dr["status"];
                }
            }
            finally
            {
                dr.Close();
            }

            return true;
        }


        /********** Register RandomKey 생성 **********/
        public static bool SetRegisterRandomKey(string szRandomKey)
        {
            int dwRecordCount = 0;

            string szQuery = "";
            szQuery = "select count(*) from tb_environ ";

            SQLiteCommand cmd = new SQLiteCommand(szQuery, sql_conn);
            SQLiteDataReader dr = cmd.ExecuteReader();

            while(dr.Read())
            {
                dwRecordCount = dr.GetInt32(0);
            }

            dr.Close();

            // Check Record
            if(dwRecordCount > 0)
            {
                szQuery = "update tb_environ ";
                // Here the value is passed as a parameter rather than written into the SQL text,
                // unlike status above.
                szQuery += "set data03 = @data03 ";

                cmd = new SQLiteCommand(szQuery, sql_conn);
                cmd.Parameters.AddWithValue("@data03", szRandomKey);
                cmd.ExecuteNonQuery();
            }
            else
            {
                // An inserted row has only data03 set. The other data columns are left at the
                // table's defaults.
                szQuery = "insert into tb_environ (data03) ";
                szQuery += "values ( @data03) ";

                cmd = new SQLiteCommand(szQuery, sql_conn);
                cmd.Parameters.AddWithValue("@data03", szRandomKey);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        public static bool GetRandomKey(ref string szRandomKey)
        {
            // Returns "" when there are no rows. A NULL data03 also comes back as "", because
            // DBNull.ToString() is empty.
            szRandomKey = "";

            string szQuery = "";
            szQuery = "select data03 from tb_environ ";

            SQLiteCommand cmd = new SQLiteCommand(szQuery, sql_conn);
            SQLiteDataReader dr = cmd.ExecuteReader();

            while(dr.Read())
            {
                szRandomKey = dr["data03"].ToString();
            }

            dr.Close();

            return true;
        }


        /********** Register enc_pwd 암호 **********/
        public static bool SetRegisterPassword(string szPassword, bool IsSaveToServer)
        {
            int dwRecordCount = 0;

            // The global flag is set before any database work, so it changes even if the write
            // below throws.
            clsGlobal.clsGlobal.g_IsSavePasswordToServer = IsSaveToServer;
            // Stored as text, "1" or "0", in data04; GetPassword reads it back from there.
            string szIsSaveToServer = (clsGlobal.clsGlobal.g_IsSavePasswordToServer == true) ? ("1") : ("0");

            string szQuery = "";
            szQuery = "select count(*) from tb_environ ";

            SQLiteCommand cmd = new SQLiteCommand(szQuery, sql_conn);
            SQLiteDataReader dr = cmd.ExecuteReader();

            while(dr.Read())
            {
                dwRecordCount = dr.GetInt32(0);
            }

            dr.Close();


            // Check Record
            if(dwRecordCount > 0)
            {
                szQuery = "update tb_environ " +
                    "set data02 = @data02, " +
                    "     data04 = @data04 ";

                cmd = new SQLiteCommand(szQuery, sql_conn);
                cmd.Parameters.AddWithValue("@data02", szPassword);
                cmd.Parameters.AddWithValue("@data04", szIsSaveToServer);
                cmd.ExecuteNonQuery();
            }
            else
            {
                szQuery = "insert into tb_environ (data02, data04) " +
                    "values ( @data02, @data04) ";

                cmd = new SQLiteCommand(szQuery, sql_conn);
                cmd.Parameters.AddWithValue("@data02", szPassword);
                cmd.Parameters.AddWithValue("@data04", szIsSaveToServer);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        public static bool GetPassword(ref string szPassword)
        {
            string szIsSaveToServerValue = "";
            szPassword = "";

            string szQuery = "";
            szQuery = "select data02, data04 from tb_environ ";

            SQLiteCommand cmd = new SQLiteCommand(szQuery, sql_conn);
            SQLiteDataReader dr = cmd.ExecuteReader();

            while(dr.Read())
            {
                szPassword = dr["data02"].ToString();
                szIsSaveToServerValue = dr["data04"].ToString();
            }

            dr.Close();

            // Only the exact text "0" clears the flag. An empty table or a NULL data04 gives "",
            // which sets it to true.
            if(szIsSaveToServerValue == "0")
                clsGlobal.clsGlobal.g_IsSavePasswordToServer = false;
            else
                clsGlobal.clsGlobal.g_IsSavePasswordToServer = true;

            return true;
        }


        /********** ProdInfo **********/
        public static bool SetRegisterProdInfo(string szProdInfo)
        {
            int dwRecordCount = 0;

            string szQuery = "";
            szQuery = "select count(*) from tb_environ ";

            SQLiteCommand cmd = new SQLiteCommand(szQuery, sql_conn);
            SQLiteDataReader dr = cmd.ExecuteReader();

            while(dr.Read())
            {
                dwRecordCount = dr.GetInt32(0);
            }

            dr.Close();

            // Check Record
            if(dwRecordCount > 0)
            {
                szQuery = "update tb_environ ";
                szQuery += "set data01 = @data01 ";

                cmd = new SQLiteCommand(szQuery, sql_conn);
                cmd.Parameters.AddWithValue("@data01", szProdInfo);
                cmd.ExecuteNonQuery();
            }
            else
            {
                szQuery = "insert into tb_environ (data01) ";
                szQuery += "values ( @data01) ";

                cmd = new SQLiteCommand(szQuery, sql_conn);
                cmd.Parameters.AddWithValue("@data01", szProdInfo);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Works like GetRandomKey, but on data01: returns "" for an empty table or NULL, and the
        /// last row wins.
        /// </summary>
        public static bool GetProdInfo(ref string szProdInfo)
        {
            szProdInfo = "";

            string szQuery = "";
            szQuery = "select data01 from tb_environ ";

            SQLiteCommand cmd = new SQLiteCommand(szQuery, sql_conn);
            SQLiteDataReader dr = cmd.ExecuteReader();

            while(dr.Read())
            {
                szProdInfo = dr["data01"].ToString();
            }

            dr.Close();

            return true;
        }
        #endregion
        #endregion
    }
}
