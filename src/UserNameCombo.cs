/*
 * A combo box that lists principal names read over a caller-supplied open connection. FillList
 * loads the names and selects the first, and SetUserName and GetUserName then work on the loaded
 * items, so FillList must run first. The names come from a database's principals that are not
 * database roles, or from the server's 'S' logins when the special name "ServerPrincipals" is
 * passed.
 */
using System;
using System.Windows.Forms;

namespace SSMSFather
{
    /// <summary>
    /// UserNameCombo is a Combobox with a FillList method to fill in the values 
    /// </summary>
    class UserNameCombo : ComboBox
    {
        public UserNameCombo()
        {            
        }
        public void FillList(System.Data.SqlClient.SqlConnection con, string szDbName)
        {
            this.Items.Clear();
            System.Data.SqlClient.SqlDataReader rdr = null;

            try
            {
                // Doubling ']' keeps the name inside the bracket-quoted identifier, so a]b becomes
                // [a]]b]; null becomes an empty name.
                string szSafeDbName = (szDbName ?? string.Empty).Replace("]", "]]");
                string szCmd = "SELECT name from [" + szSafeDbName + "].sys.database_principals WHERE principal_id > 0 and sid Is Not Null AND type_desc <> 'DATABASE_ROLE' ORDER BY principal_id;";
                // This exact database name swaps in the server-level query.
                if (szDbName == "ServerPrincipals")
                {
                    szCmd = "select name from sys.server_principals where type = 'S' order by name";
                }
                System.Data.SqlClient.SqlCommand cmd = con.CreateCommand();
                cmd.CommandText = szCmd;

                // An exception closes the reader in the catch below.
                rdr = cmd.ExecuteReader();
                bool bReadAtleastOnce = false;
                while (rdr.Read())
                {
                    bReadAtleastOnce = true;
                    this.Items.Add(rdr.GetString(0));
                }
                rdr.Close();

                // With no rows the list stays empty and no item is selected.
                if (bReadAtleastOnce == false)
                {
                    MessageBox.Show("Unable to get the user list for the database");
                    return;
                }

                this.SelectedIndex = 0;
            }
            catch (Exception e)
            {
                if (rdr != null)
                    rdr.Close();
                // Failures are only logged; items read before the error stay in the list.
                DebugHelp.Output("UserNameCombo: Error in UserNameCombo - Fill List: " + e.Message, DebugHelp.DebugLevel.DebugErrors);
            }
        }
        /// <summary>
        /// Matching is exact and case-sensitive; an unknown name leaves the current selection
        /// unchanged.
        /// </summary>
        public void SetUserName(string szUserToSet)
        {
            int iIndex = 0;
            foreach (string szCurUser in this.Items)
            {
                if (szCurUser == szUserToSet)
                {
                    this.SelectedIndex = iIndex;
                    return;
                }
                iIndex++;
            }
        }
        public string GetUserName()
        {
            // Needs a selected item; with none, SelectedIndex is -1 and indexing Items throws.
            return this.Items[this.SelectedIndex].ToString();
        }
    }
}
