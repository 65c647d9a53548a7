/*
 * Lets the user create a SQL Server DDL trigger, or view and alter one, at server or database
 * scope. On load it fills the database and principal lists. In alter mode it also checks the
 * trigger's events in the event tree and reads its definition from the catalog views, walking the
 * text with a small tokenizer to set the scope, EXECUTE AS, encryption and code fields. BuildSql
 * turns the form back into a CREATE or ALTER TRIGGER script, and buttonExec_Click checks the
 * inputs and opens that script in a new query window. Two tree views hold the server and database
 * event hierarchies, and only the one matching _bServerScope is shown; an AfterCheck handler
 * guarded by _bInTreeviewOperation keeps parent and child check boxes in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace SSMSFather
{
	public class ucTriggerDDL : ucToInherit
	{
		/// <summary>
		/// Create-mode constructor: the database name is the parent node's name and _szTriggerName
		/// stays unset.
		/// </summary>
		public ucTriggerDDL(Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INodeInformation nodeInfo, bool bServerScope)
		{
			_nodeInfo = nodeInfo;
			_bIsAlter = false;
			_szDbName = nodeInfo.Parent.Name;
			_bServerScope = bServerScope;
			InitializeComponent();
		}

		// For ALTER
		public ucTriggerDDL(Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INodeInformation nodeInfo, bool bServerScope, bool bIsAlter)
		{
			// Alter mode is set whatever bIsAlter holds. Both names are cut out of the node's
			// Context path, starting just past each "[@Name=" marker and ending at the next "]".
			_bIsAlter = true;
			_nodeInfo = nodeInfo;
			_bServerScope = bServerScope;
			// For a path holding "/Database[@Name='Sales']", the slice is "'Sales'"; turning the
			// quotes into spaces and trimming gives "Sales".
			int iPosOfDBName = _nodeInfo.Context.IndexOf("/Database[@Name=") + "/Database[@Name=".Length;
			int iPosOfDBClose = _nodeInfo.Context.IndexOf("]", _nodeInfo.Context.IndexOf("/Database[@Name=") + "/Database[@Name=".Length);

			_szDbName = _nodeInfo.Context.Substring(iPosOfDBName, iPosOfDBClose - iPosOfDBName).Replace('\'', ' ').Trim();
			// The trigger slice keeps its quotes, so splitting "'trgAudit'" on the quote gives "",
			// "trgAudit", "" and element 1 is the name.
			iPosOfDBName = _nodeInfo.Context.IndexOf("/DdlTrigger[@Name=") + "/DdlTrigger[@Name=".Length;
			iPosOfDBClose = _nodeInfo.Context.IndexOf("]", iPosOfDBName);

			// This now has quote marks around it so we need to split and pick the bit we want
			_szTriggerName = _nodeInfo.Context.Substring(iPosOfDBName, iPosOfDBClose - iPosOfDBName).Split('\'')[1].Trim();
			InitializeComponent();
		}

		/// <summary>
		/// Loads every database name in name order and selects the one equal to szToSetTo, or index
		/// 0 if none matches, as with the empty string used for server scope. Setting SelectedIndex
		/// raises SelectedIndexChanged, which also sets _szDbName and refills the principal list.
		/// </summary>
		private void FillDbList(string szToSetTo)
		{
			int iLoop = 0;
			int iPosOfDB = 0;
			comboDatabaseList.Items.Clear();
			string szSql = "SELECT name FROM master.sys.sysdatabases ORDER BY name";

			System.Data.SqlClient.SqlDataReader rdr = _frmParent.GetDataReaderFor(szSql);
			while (rdr.Read())
			{
				string szDbName = rdr.GetString(0);
				comboDatabaseList.Items.Add(szDbName);
				if (szDbName == szToSetTo)
					iPosOfDB = iLoop;
				iLoop++;
			}
			rdr.Close();
			comboDatabaseList.SelectedIndex = iPosOfDB;
		}

		/// <summary>
		/// Reads the trigger's event type names and checks each node of the current-scope tree
		/// whose text equals one of them. Closing brackets are doubled inside the [..] names and
		/// quotes are doubled inside the name literal.
		/// </summary>
		private void DoChecksOnTreeView()
		{
			TreeView tv = null;

			if (_bServerScope)
				tv = treeViewServerScope;
			else
				tv = treeViewDatabaseScope;

			List<string> EventsInsideTrigger = new List<string>();
			string szSql = "SELECT te.type_desc FROM ";
			// Three-part names let the query read the chosen database's catalog without a USE.
			if (!_bServerScope)
			{
				szSql =
					szSql + " [" + _szDbName.Replace("]", "]]") +
					"].sys.triggers t " +
					"JOIN [" + _szDbName.Replace("]", "]]") + "].sys.trigger_events te " +
					"on te.object_id = t.object_id " +
					"WHERE t.name = '" + _szTriggerName.Replace("'", "''") + "';";
			}
			else
			{
				szSql = szSql +
					"sys.server_triggers t " +
					"join sys.server_trigger_events te " +
					"on te.object_id = t.object_id " +
					"WHERE t.name = '" + _szTriggerName.Replace("'", "''") + "';";
			}

			System.Data.SqlClient.SqlDataReader rdr = _frmParent.GetDataReaderFor(szSql);
			while (rdr.Read())
			{
				EventsInsideTrigger.Add(rdr.GetString(0));
			}
			rdr.Close();
			// Now I need to walk the grids
			foreach (TreeNode tn in tv.Nodes)
			{
				CheckNodesIfNeeded(tn, EventsInsideTrigger);
			}
		}

		/// <summary>
		/// Exact, case-sensitive linear match, so node texts must be spelled as the catalog returns
		/// them.
		/// </summary>
		bool ItemIsInList(string szItem, List<string> list)
		{
			foreach (string sz in list)
			{
				if (sz == szItem)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Depth first: the node itself, then every descendant. Each check raises AfterCheck, which
		/// may cascade to children.
		/// </summary>
		private void CheckNodesIfNeeded(TreeNode tnBase, List<string> Items)
		{
			if (ItemIsInList(tnBase.Text, Items))
				tnBase.Checked = true;

			// Now have to do all child nodes
			foreach (TreeNode tn in tnBase.Nodes)
				CheckNodesIfNeeded(tn, Items);
		}

		/// <summary>
		/// Both trees are expanded first so nodes checked later are visible.
		/// </summary>
		private void ucTriggerDDL_Load(object sender, EventArgs e)
		{
			treeViewServerScope.ExpandAll();
			treeViewDatabaseScope.ExpandAll();

			// Initial grid state
			if (_bServerScope)
			{
				treeViewServerScope.Visible = true;
				treeViewDatabaseScope.Visible = false;
				radScopeServer.Checked = true;
				FillDbList("");
				unExecAs.FillList(_frmParent._con, "ServerPrincipals");
				buttonUncheck.Visible = true;
				comboDatabaseList.Enabled = false;
			}
			else
			{
				unExecAs.FillList(_frmParent._con, _szDbName);
				comboDatabaseList.Enabled = true;
				// FillDbList must run before radScopeDatabase is checked, because that radio's
				// CheckedChanged handler reads the combo's selected item.
				FillDbList(_szDbName);
				treeViewServerScope.Visible = false;
				treeViewDatabaseScope.Visible = true;
				radScopeDatabase.Checked = true;
				buttonUncheck.Visible = false;
			}

			// Set form to default to Caller but to be guarded to stop its going on auto pilot
			unExecAs.Enabled = false;

			// The parent form grows by 50 pixels to fit this control.
			_frmParent.StopMarquee();
			_frmParent.Height += 50;
			buttonExec.Text = "&Create Trigger";

			if (_bIsAlter)
			{
				labelCDB.Text = "View / Alter DDL Trigger";
				buttonExec.Text = "&Update Trigger";

				// Now climb the grids and check the triggers this object is checked for
				DoChecksOnTreeView();

				// In alter mode the name and database are locked and the For/After choice is
				// hidden.
				radLocationAfter.Visible = false;
				radLocationFor.Visible = false;
				textBoxName.Text = _szTriggerName;
				textBoxName.Enabled = false;
				comboDatabaseList.Enabled = false;
				// Need to get the TSQL to parse it back to this form


				string szSql = "";
				// IsNull swaps a null definition for 'Encrypted ', which the tokenizer then reads
				// as the ENCRYPTED token. The database branch prefixes USE so sys.all_sql_modules
				// and sys.triggers resolve in that database.
				if (_bServerScope)
				{
					szSql = "SELECT IsNull(ssm.definition, 'Encrypted ') FROM sys.server_sql_modules ssm "
						+ "JOIN sys.server_triggers st on st.object_id = ssm.object_id "
						+ "WHERE st.name = '" + _szTriggerName.Replace("'", "''") + "'";
				}
				else
				{
					szSql = "USE [" + _szDbName.Replace("]", "]]") + "]\r\n";

					szSql = szSql + "SELECT IsNull(ssm.definition, 'Encrypted ') FROM sys.all_sql_modules ssm "
						+ "JOIN sys.triggers st on st.object_id = ssm.object_id "
						+ "WHERE st.name = '" + _szTriggerName.Replace("'", "''") + "'";
				}

				System.Data.SqlClient.SqlDataReader rdr = _frmParent.GetDataReaderFor(szSql);
				// Only the first row is read; the reader is closed as soon as the text has been
				// copied into the tokenizer.
				if (rdr.Read())
				{
					// I do not use the framework tokenizer cos I do not think its up to it.
					SQL_STRING_TOKENIZER stok = new SQL_STRING_TOKENIZER(rdr.GetString(0));
					rdr.Close();
					// SQL_STRING_TOKENIZER is a struct, so every GetNextSqlToken result must be
					// assigned back to stok. Tokens with no case of their own, such as CREATE,
					// ALTER or SERVER, fall to default and are skipped.
					while (!stok.AtEndOfString)
					{
						stok = GetNextSqlToken(stok);
						DebugHelp.Output("ucTriggerDDL TOKEN: " + stok.Current_Token, DebugHelp.DebugLevel.DebugExtreme);
						switch (stok.Current_Token.ToUpper())
						{
							case "ENCRYPTED":
								{
									MessageBox.Show("The trigger is encrypted so we are unable to show the details of the trigger");
									_frmParent.Close();
									return;
								}
							// The token after TRIGGER is the name; it is read and ignored because
							// _szTriggerName came from the node path.
							case "TRIGGER":
								{
									stok = GetNextSqlToken(stok);
									DebugHelp.Output("ucTriggerDDL Trigger Name Should be: " + stok.Current_Token + " actual trigger name is: " + _szTriggerName + stok.Current_Token, DebugHelp.DebugLevel.DebugExtreme);
									
									// Do nothing as we already got this and skip it
									continue;
								}
							// Only the word after ON is tested; for ON ALL SERVER the main loop
							// then reads SERVER and skips it. Checking a scope radio raises its
							// CheckedChanged, which swaps the visible tree and refills the
							// principal list.
							case "ON":
								{
									stok = GetNextSqlToken(stok);
									switch (stok.Current_Token.ToUpper())
									{
										case "ALL":
											{
												radScopeServer.Checked = true;
												continue;
											}
										case "DATABASE":
											{
												radScopeDatabase.Checked = true;
												continue;
											}
										// The parent form is closed here, but parsing carries on
										// to the end of the text.
										default:
											{
												DebugHelp.Output("ucTriggerDDL UNEXPECTED TOKEN AFTER ON: " + stok.Current_Token, DebugHelp.DebugLevel.DebugErrors);
												MessageBox.Show("There was an error opening the trigger text, please email support@vendor.example for help");
												_frmParent.Close();
												continue;
											}
									}
								}
							case "WITH":
								{
									// Stays true while option tokens keep coming; the first token
									// that is not ENCRYPTION, EXEC or EXECUTE ends the inner loop.
									bool bExecutionDone = true;
									while (bExecutionDone)
									{
										stok = GetNextSqlToken(stok);
										switch (stok.Current_Token.ToUpper())
										{
											case "ENCRYPTION":
												{
													chkEncrypted.Checked = true;
													break;
												}
											case "EXEC":
											case "EXECUTE":
												{
													stok = GetNextSqlToken(stok);
													// On a mismatch the parent is closed, but the next
													// token is still read as the principal.
													if ("AS" != stok.Current_Token.ToUpper())
													{
														// Ooops! un expected
														DebugHelp.Output("ucTriggerDDL EXPECTED AS after EXEC but got: " + stok.Current_Token, DebugHelp.DebugLevel.DebugErrors);
														MessageBox.Show("There was an error opening the trigger text, please email support@vendor.example for help");
														_frmParent.Close();
													}
													// CALLER and SELF are keywords; any other token is
													// taken as a quoted principal name.
													stok = GetNextSqlToken(stok);
													switch (stok.Current_Token.ToUpper())
													{
														case "CALLER":
															{
																radExecAsCaller.Checked = true;
																break;
															}
														case "SELF":
															{
																radExecAsSelf.Checked = true;
																break;
															}
														default:
															{
																// The token is the quoted user name. The list is
																// refilled for the scope parsed so far so that
																// SetUserName can find the name.
																if (radScopeDatabase.Checked)
																	unExecAs.FillList(_frmParent._con, _szDbName);
																else
																	unExecAs.FillList(_frmParent._con, "ServerPrincipals");
																unExecAs.SetUserName(stok.Current_Token.Trim('\''));
																radExecAsUser.Checked = true;
																break;
															}
													}
													break;
												}
											default:
												{
													bExecutionDone = false;
													break;
												}
										}
									}
									continue;
								}
							// The loop tests the current token first and runs while it holds an
							// underscore after its first character, as event names like
							// CREATE_TABLE do, checking each matching node.
							case "FOR":
								{
									radLocationFor.Checked = true;
									TreeView tvPointer = null;
									if (_bServerScope)
										tvPointer = treeViewServerScope;
									else
										tvPointer = treeViewDatabaseScope;

									while (!stok.AtEndOfString && stok.Current_Token.IndexOf("_") > 0)
									{
										SetScopeEvent(tvPointer, stok.Current_Token);
										stok = GetNextSqlToken(stok);
									}
									continue;
								}
							case "AFTER":
								{
									radLocationAfter.Checked = true;
									TreeView tvPointer = null;
									if (_bServerScope)
										tvPointer = treeViewServerScope;
									else
										tvPointer = treeViewDatabaseScope;

									while (!stok.AtEndOfString && stok.Current_Token.IndexOf("_") > 0)
									{
										SetScopeEvent(tvPointer, stok.Current_Token);
										stok = GetNextSqlToken(stok);
									}
									continue;
								}
							// pos sits just past the AS token, so pos + 1 skips one separator
							// character. The rest of the text becomes the body, and moving pos to
							// the end stops the main loop.
							case "AS":
								{
									string szRest = stok.FullText.Substring(stok.pos + 1);
									textBoxCodeTSQL.Text = szRest;
									stok.pos = stok.FullText.Length;
									stok.AtEndOfString = true;
									radCodeSql.Checked = true;
									continue;
								}
							// The next token, NAME, is consumed, and the text from that point on
							// is kept as the CLR method reference.
							case "EXTERNAL":
								{
									stok = GetNextSqlToken(stok);
									string szRest = stok.FullText.Substring(stok.pos);
									textBoxCodeCLR.Text = szRest;
									stok.pos = stok.FullText.Length;
									stok.AtEndOfString = true;
									continue;

								}
							default:
								{
									continue;
								}
						}
					}
				}
				else
				{
					// Reached when the definition query returns no row; the whole control is
					// disabled.
					rdr.Close();
					MessageBox.Show("Unable to get the trigger details - the trigger " + _szTriggerName + " was not found in sys.server_sql_modules");
					this.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Skips spaces, tabs, CRLF pairs and both comment styles, then returns one token: a
		/// bracketed name or a quoted string, each with its delimiters, or else a run of letters,
		/// digits, _ @ # $ and commas. For "ON ALL SERVER" from pos 0 it returns "ON" with pos 2;
		/// the next call skips the space and returns "ALL" with pos 6.
		/// </summary>
		SQL_STRING_TOKENIZER GetNextSqlToken(SQL_STRING_TOKENIZER tok)
		{
			int iStartPos = tok.pos;
			int iEndPos = 0;
			bool bDone = false;
			bool bInTextString = !tok.AtEndOfString;
			while (!bDone && bInTextString)
			{

				// Whitespace or comments that run to the end of the text mark the tokenizer as
				// finished, and Current_Token keeps its old value.
				if (iStartPos >= tok.FullText.Length)
				{
					// Off the end of the string
					tok.AtEndOfString = true;
					return tok;
				}
				// /* */
				if (tok.FullText.Substring(iStartPos, 2).ToUpper() == "/*")
				{
					int iEndOfComment = GetPosOfString("*/", tok.FullText, iStartPos);
					iStartPos = iEndOfComment + 2;
				}
				else if (tok.FullText.Substring(iStartPos, 2).ToUpper() == "--")
				{
					// A line comment ends at CRLF; adding 2 skips the comment and the line break
					// together.
					int iEndOfComment = GetPosOfString("\r\n", tok.FullText, iStartPos);
					iStartPos = iEndOfComment + 2;
				}
				else if (tok.FullText.Substring(iStartPos, 2).ToUpper() == "\r\n")
				{
					iStartPos = iStartPos + 2;
				}
				else if (tok.FullText.Substring(iStartPos, 1).ToUpper() == " ")
				{
					iStartPos = iStartPos + 1;
				}
				else if (tok.FullText.Substring(iStartPos, 1).ToUpper() == "\t")
				{
					iStartPos = iStartPos + 1;
				}
				else if (tok.FullText.Substring(iStartPos, 1).ToUpper() == "[")
				{
					// Adding 1 keeps the closing bracket inside the token.
					iEndPos = GetPosOfString("]", tok.FullText, iStartPos) + 1;
					bDone = true;
				}
				else if (tok.FullText.Substring(iStartPos, 1).ToUpper() == "'")
				{
					// A quoted name is kept whole, quotes included: "'audit user'".
					iEndPos = GetPosOfString("'", tok.FullText, iStartPos + 1) + 1;
					bDone = true;
				}
				else
				{
					// need a roll forwards uintil we hit a space or a \r\n or a / or a -
					string szString = tok.FullText.Substring(iStartPos);
					// The scan runs on the remaining text, so its length is added back to
					// iStartPos to get an absolute end.
					int iPos = RollForwardToEndOfToken(szString);
					iEndPos = iPos + iStartPos;
					bDone = true;
				}
			}
			// Defensive against overrun
			if (iEndPos >= tok.FullText.Length)
				iEndPos = tok.FullText.Length - 1;
			// The token is the half-open span [iStartPos, iEndPos), and pos is left at iEndPos so
			// the next call starts right after it.
			tok.Current_Token = tok.FullText.Substring(iStartPos, iEndPos - iStartPos);
			tok.pos = iEndPos;
			return tok;
		}

		/// <summary>
		/// Case-insensitive forward scan over start positions i where i + sz.Length is less than
		/// the text length. It returns the first match, or 0 if there is none.
		/// </summary>
		private int GetPosOfString(string sz, string szText, int iStartPos)
		{
			for (int i = iStartPos; ((i + sz.Length) < szText.Length); i++)
			{
				if (sz.ToUpper() == szText.Substring(i, sz.Length).ToUpper())
					return i;
			}
			return 0;
		}

		/// <summary>
		/// The first split part runs up to the first character outside the class. Since commas are
		/// inside it, "CREATE_TABLE, ALTER_TABLE" gives "CREATE_TABLE," with length 13.
		/// </summary>
		private int RollForwardToEndOfToken(string szText)
		{
			string[] szParts = System.Text.RegularExpressions.Regex.Split(szText, "[^a-z0-9A-Z_@#$,]", System.Text.RegularExpressions.RegexOptions.Multiline);
			if (szParts.Length > 0)
				return szParts[0].Length;
			return 0;
		}

		/// <summary>
		/// Checks every node at any depth whose text equals szToCheck and expands its ancestors so
		/// it is visible. Checking raises AfterCheck, so a matched group also checks its children.
		/// </summary>
		private void SetScopeEvent(TreeView tv, string szToCheck)
		{
			TreeNode tnTmp;
			foreach (TreeNode tn in tv.Nodes)
			{
				if (szToCheck == tn.Text)
				{
					tn.Checked = true;
					tn.Expand();
					for (tnTmp = tn.Parent; tnTmp != null; tnTmp = tnTmp.Parent)
						tnTmp.ExpandAll();
				}
				// Now I have to check child nodes
				SetChildScopeEvents(tn, szToCheck);
			}
		}
		/// <summary>
		/// Recursive part of SetScopeEvent for all descendants of tn.
		/// </summary>
		private void SetChildScopeEvents(TreeNode tn, string szToCheck)
		{
			TreeNode tnTmp;
			foreach (TreeNode iTn in tn.Nodes)
			{
				if (iTn.Text == szToCheck)
				{
					iTn.Checked = true;
					iTn.Expand();
					for (tnTmp = iTn.Parent; tnTmp != null; tnTmp = tnTmp.Parent)
						tnTmp.ExpandAll();
				}
				SetChildScopeEvents(iTn, szToCheck);
			}
		}

		/// <summary>
		/// Builds a comma-separated list of the highest checked nodes. A checked group is written
		/// by its own name and stands for all its children, while unchecked nodes are searched
		/// deeper. With only CREATE_TABLE and DROP_TABLE checked, the result is "CREATE_TABLE,
		/// DROP_TABLE". For an unchecked top-level node, the DoNodeWalk result is assigned to
		/// szRet; both trees built in InitializeComponent have a single top-level node.
		/// </summary>
		private string GetScopeEvents(TreeView tv)
		{
			bool bFirst = true;
			string szRet = "";
			foreach (TreeNode tn in tv.Nodes)
			{
				if (tn.Checked)
				{
					if (!bFirst)
						szRet = szRet + ", ";
					else
						bFirst = false;
					szRet = szRet + tn.Text;
				}
				else
					szRet = DoNodeWalk(tn, bFirst);
				if ("" != szRet)
					bFirst = false;
			}

			return szRet;
		}

		/// <summary>
		/// bFirst says whether the first name added needs a leading ", ". It is passed down to each
		/// subtree and cleared once anything has been gathered.
		/// </summary>
		private string DoNodeWalk(TreeNode tn, bool bFirst)
		{
			string szRet = "";
			foreach (TreeNode tnSub in tn.Nodes)
			{
				if (tnSub.Checked)
				{
					if (bFirst)
						bFirst = false;
					else
						szRet = szRet + ", ";
					szRet = szRet + tnSub.Text;
				}
				else
				{
					szRet = szRet + DoNodeWalk(tnSub, bFirst);
				}

				if ("" != szRet)
					bFirst = false;
			}
			return szRet;
		}

		/// <summary>
		/// Returns the literal "NOEVENTS" instead of a script when no event is checked;
		/// buttonExec_Click tests for that value. GO lines split the script into batches for a
		/// query window, with USE [db] first at database scope. Example: "CREATE TRIGGER
		/// [t]\r\n\tON DATABASE\r\n\tWITH EXEC AS CALLER\r\n\tFOR CREATE_TABLE\r\n\tAS ...".
		/// </summary>
		private string BuildSql()
		{
			string szSql = "";
			if (!_bServerScope)
				szSql = szSql + "USE [" + _szDbName.Replace("]", "]]") + "]\r\nGO\r\n";
			if (_bIsAlter)
				szSql = szSql + "ALTER TRIGGER [";
			else
				szSql = szSql + "CREATE TRIGGER [";
			szSql = szSql + textBoxName.Text.Replace("]", "]]") + "]";
			szSql = szSql + "\r\n\tON ";
			// The ON clause follows the radio, while the event tree and USE prefix follow
			// _bServerScope; the scope radio handlers keep the two in step.
			if (radScopeServer.Checked)
				szSql = szSql + "ALL SERVER\r\n\t";
			else
				szSql = szSql + "DATABASE\r\n\t";

			szSql = szSql + "WITH EXEC AS ";
			if (radExecAsCaller.Checked)
				szSql = szSql + "CALLER";
			if (radExecAsSelf.Checked)
				szSql = szSql + "SELF";
			if (radExecAsUser.Checked)
				szSql = szSql + "'" + unExecAs.GetUserName() + "'";

			if (chkEncrypted.Checked)
				szSql = szSql + ", ENCRYPTION";

			szSql = szSql + "\r\n\t";
			if (radLocationFor.Checked)
				szSql = szSql + "FOR ";
			if (radLocationAfter.Checked)
				szSql = szSql + "AFTER ";

			if (_bServerScope)
			{
				string szEvents = GetScopeEvents(treeViewServerScope);
				if ("" == szEvents)
					return "NOEVENTS";
				szSql = szSql + szEvents;
			}
			else
			{
				string szEvents = GetScopeEvents(treeViewDatabaseScope);
				if ("" == szEvents)
					return "NOEVENTS";
				szSql = szSql + szEvents;
			}

			szSql = szSql + "\r\n\t";

			szSql = szSql + "AS";
			// The CLR method text is placed inside one pair of brackets exactly as typed.
			if (radCodeDotNet.Checked)
				szSql = szSql + " EXTERNAL NAME [" + textBoxCodeCLR.Text +"]\r\nGO";
			else
				szSql = szSql + " " + textBoxCodeTSQL.Text + "\r\nGO";

			return szSql;
		}

		/// <summary>
		/// Stops at the first failed check with a message. Only after the event check passes is the
		/// script sent on, the parent form closed and this control disposed.
		/// </summary>
		private void buttonExec_Click(object sender, EventArgs e)
		{
			// Quick Sanity - slowly building up
			if (textBoxName.Text.Length == 0)
			{
				MessageBox.Show("Please give the trigger a valid name");
				return;
			}
			if (radCodeDotNet.Checked)
				if (0 == textBoxCodeCLR.Text.Length)
				{
					MessageBox.Show("Please enter the name of the CLR method to call");
					return;
				}
			if (radCodeSql.Checked)
				if (0 == textBoxCodeTSQL.Text.Length)
				{
					MessageBox.Show("Please enter the T-SQL to run when the trigger is called");
					return;
				}
			if (radScopeDatabase.Checked)
				if (-1 == comboDatabaseList.SelectedIndex)
				{
					MessageBox.Show("Please choose the database the trigger is for");
					return;
				}
			string szGeneratedSQL = BuildSql();
			if ("NOEVENTS" == szGeneratedSQL)
			{
				MessageBox.Show("You MUST choose at least one event for the trigger to monitor");
				return;
			}
			GuiUtil.RunSqlInNewWindow(szGeneratedSQL, _frmParent.CodeRunMode);
			_frmParent.Close();
			Dispose();
		}

		private void panel1_Paint(object sender, PaintEventArgs e)
		{

		}

		/// <summary>
		/// Shared by all three Exec As radios; the principal combo is usable only while User is
		/// checked.
		/// </summary>
		private void radExecAs_CheckedChanged(object sender, EventArgs e)
		{
			if (radExecAsUser.Checked)
				unExecAs.Enabled = true;
			else
				unExecAs.Enabled = false;
		}

		/// <summary>
		/// True while code changes check states, so the AfterCheck events those changes raise
		/// return at once.
		/// </summary>
		private bool _bInTreeviewOperation;

		/// <summary>
		/// Checking a group checks or clears all of its descendants, and clearing any node clears
		/// all of its ancestors, so a checked group always means every child is checked. The two
		/// server group names below are cleared straight away and never reach the event list, while
		/// their descendants keep the state just set.
		/// </summary>
		private void treeViewScope_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// The handler is wired to AfterCheck, and setting Checked below raises AfterCheck
			// again. This flag stops that from recursing.
			if (_bInTreeviewOperation)
				return;

			_bInTreeviewOperation = true;
			// If this node has children then select them all too
			if (e.Node.Nodes.Count > 0)
				SetSelection(e.Node, e.Node.Checked);
			// Else if this node is unchecked recurse up uhc it to uncheck it
			if (!e.Node.Checked)
				SetSelectionReverse(e.Node, false);
			// Fudge for un officual events
			if (e.Node.Text == "DDL_SERVER_LEVEL_EVENTS")
				e.Node.Checked = false;
			if (e.Node.Text == "DDL_SERVER_SECURITY_EVENTS")
				e.Node.Checked = false;
			_bInTreeviewOperation = false;
		}

		/// <summary>
		/// Shows the server tree and loads server-level principals, the "ServerPrincipals" key that
		/// FillList takes.
		/// </summary>
		private void radScopeServer_CheckedChanged(object sender, EventArgs e)
		{
			_bServerScope = true;
			treeViewDatabaseScope.Visible = false;
			treeViewServerScope.Visible = true;
			buttonUncheck.Visible = true;
			comboDatabaseList.Enabled = false;
			unExecAs.FillList(_frmParent._con, "ServerPrincipals");
		}

		private void radScopeDatabase_CheckedChanged(object sender, EventArgs e)
		{
			// Reads the combo's selected item, so the combo must already hold a selection, as
			// FillDbList ensures.
			_bServerScope = false;
			treeViewDatabaseScope.Visible = true;
			treeViewServerScope.Visible = false;
			buttonUncheck.Visible = false;
			comboDatabaseList.Enabled = true;
			_szDbName = comboDatabaseList.Items[comboDatabaseList.SelectedIndex].ToString();
			unExecAs.FillList(_frmParent._con, _szDbName);
		}

		private void treeViewScope_AfterSelect(object sender, TreeViewEventArgs e)
		{
		}

		/// <summary>
		/// Recursive; each assignment raises AfterCheck, which returns at once because the caller
		/// has set _bInTreeviewOperation.
		/// </summary>
		private void SetSelection(TreeNode node, bool bCheck)
		{
			foreach (TreeNode tn in node.Nodes)
			{
				tn.Checked = bCheck;
				SetSelection(tn, bCheck);
			}
		}

		/// <summary>
		/// Walks from the parent up to the root, setting each ancestor to bCheck.
		/// </summary>
		private void SetSelectionReverse(TreeNode node, bool bCheck)
		{
			// Now uncheck all nodes above this so the parent nodes to make sure its clear
			for (TreeNode tn = node.Parent; tn != null; tn = tn.Parent)
				tn.Checked = bCheck;
		}

		/// <summary>
		/// Only the server tree is cleared; the flag keeps AfterCheck from cascading on each node.
		/// The top-level nodes themselves are not touched, but AfterCheck never leaves
		/// DDL_SERVER_LEVEL_EVENTS checked.
		/// </summary>
		private void buttonUncheck_Click(object sender, EventArgs e)
		{
			_bInTreeviewOperation = true;
			foreach (TreeNode tn in treeViewServerScope.Nodes)
				SetSelection(tn, false);
			_bInTreeviewOperation = false;
		}

		/// <summary>
		/// Keeps _szDbName and the principal list matched to the chosen database.
		/// </summary>
		private void comboDatabaseList_SelectedIndexChanged(object sender, EventArgs e)
		{
			_szDbName = comboDatabaseList.Items[comboDatabaseList.SelectedIndex].ToString();
			unExecAs.FillList(_frmParent._con, _szDbName);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the server event tree under DDL_SERVER_LEVEL_EVENTS and the database tree under
		/// DDL_DATABASE_LEVEL_EVENTS, lays out the controls and wires the handlers. Node texts must
		/// equal the catalog's event type names exactly for the matching code to find them. The
		/// designer defaults are server scope, FOR, CALLER and T-SQL.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("CREATE_DATABASE");
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("ALTER_DATABASE");
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("DROP_DATABASE");
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("CREATE_ENDPOINT");
            System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode("ALTER_ENDPOINT");
            System.Windows.Forms.TreeNode treeNode22 = new System.Windows.Forms.TreeNode("DROP_ENDPOINT");
            System.Windows.Forms.TreeNode treeNode23 = new System.Windows.Forms.TreeNode("DDL_ENDPOINT_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode20,
            treeNode21,
            treeNode22});
            System.Windows.Forms.TreeNode treeNode24 = new System.Windows.Forms.TreeNode("CREATE_LOGIN");
            System.Windows.Forms.TreeNode treeNode25 = new System.Windows.Forms.TreeNode("ALTER_LOGIN");
            System.Windows.Forms.TreeNode treeNode26 = new System.Windows.Forms.TreeNode("DROP_LOGIN");
            System.Windows.Forms.TreeNode treeNode27 = new System.Windows.Forms.TreeNode("DDL_LOGIN_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode24,
            treeNode25,
            treeNode26});
            System.Windows.Forms.TreeNode treeNode28 = new System.Windows.Forms.TreeNode("DDL_GDR_SERVER_EVENTS");
            System.Windows.Forms.TreeNode treeNode29 = new System.Windows.Forms.TreeNode("DDL_AUTHORIZATION_SERVER_EVENTS");
            System.Windows.Forms.TreeNode treeNode30 = new System.Windows.Forms.TreeNode("DDL_SERVER_SECURITY_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode27,
            treeNode28,
            treeNode29});
            System.Windows.Forms.TreeNode treeNode31 = new System.Windows.Forms.TreeNode("DDL_SERVER_LEVEL_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode17,
            treeNode18,
            treeNode19,
            treeNode23,
            treeNode30});
            System.Windows.Forms.TreeNode treeNode32 = new System.Windows.Forms.TreeNode("CREATE_TABLE");
            System.Windows.Forms.TreeNode treeNode33 = new System.Windows.Forms.TreeNode("ALTER_TABLE");
            System.Windows.Forms.TreeNode treeNode34 = new System.Windows.Forms.TreeNode("DROP_TABLE");
            System.Windows.Forms.TreeNode treeNode35 = new System.Windows.Forms.TreeNode("DDL_TABLE_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode32,
            treeNode33,
            treeNode34});
            System.Windows.Forms.TreeNode treeNode36 = new System.Windows.Forms.TreeNode("CREATE_VIEW");
            System.Windows.Forms.TreeNode treeNode37 = new System.Windows.Forms.TreeNode("ALTER_VIEW");
            System.Windows.Forms.TreeNode treeNode38 = new System.Windows.Forms.TreeNode("DROP_VIEW");
            System.Windows.Forms.TreeNode treeNode39 = new System.Windows.Forms.TreeNode("DDL_VIEW_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode36,
            treeNode37,
            treeNode38});
            System.Windows.Forms.TreeNode treeNode40 = new System.Windows.Forms.TreeNode("CREATE_STATISTICS");
            System.Windows.Forms.TreeNode treeNode41 = new System.Windows.Forms.TreeNode("DROP_STATISTICS");
            System.Windows.Forms.TreeNode treeNode42 = new System.Windows.Forms.TreeNode("UPDATE_STATISTICS");
            System.Windows.Forms.TreeNode treeNode43 = new System.Windows.Forms.TreeNode("DDL_STATISTICS_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode40,
            treeNode41,
            treeNode42});
            System.Windows.Forms.TreeNode treeNode44 = new System.Windows.Forms.TreeNode("CREATE_INDEX");
            System.Windows.Forms.TreeNode treeNode45 = new System.Windows.Forms.TreeNode("ALTER_INDEX");
            System.Windows.Forms.TreeNode treeNode46 = new System.Windows.Forms.TreeNode("DROP_INDEX");
            System.Windows.Forms.TreeNode treeNode47 = new System.Windows.Forms.TreeNode("CREATE_XML_INDEX");
            System.Windows.Forms.TreeNode treeNode48 = new System.Windows.Forms.TreeNode("DDL_INDEX_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode44,
            treeNode45,
            treeNode46,
            treeNode47});
            System.Windows.Forms.TreeNode treeNode49 = new System.Windows.Forms.TreeNode("DDL_TABLE_VIEW_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode35,
            treeNode39,
            treeNode43,
            treeNode48});
            System.Windows.Forms.TreeNode treeNode50 = new System.Windows.Forms.TreeNode("CREATE_SYNONYM");
            System.Windows.Forms.TreeNode treeNode51 = new System.Windows.Forms.TreeNode("DROP_SYNONYM");
            System.Windows.Forms.TreeNode treeNode52 = new System.Windows.Forms.TreeNode("DDL_SYNONYM_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode50,
            treeNode51});
            System.Windows.Forms.TreeNode treeNode53 = new System.Windows.Forms.TreeNode("CREATE_FUNCTION");
            System.Windows.Forms.TreeNode treeNode54 = new System.Windows.Forms.TreeNode("ALTER_FUNCTION");
            System.Windows.Forms.TreeNode treeNode55 = new System.Windows.Forms.TreeNode("DROP_FUNCTION");
            System.Windows.Forms.TreeNode treeNode56 = new System.Windows.Forms.TreeNode("DDL_FUNCTION_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode53,
            treeNode54,
            treeNode55});
            System.Windows.Forms.TreeNode treeNode57 = new System.Windows.Forms.TreeNode("CREATE_PROCEDURE");
            System.Windows.Forms.TreeNode treeNode58 = new System.Windows.Forms.TreeNode("ALTER_PROCEDURE");
            System.Windows.Forms.TreeNode treeNode59 = new System.Windows.Forms.TreeNode("DROP_PROCEDURE");
            System.Windows.Forms.TreeNode treeNode60 = new System.Windows.Forms.TreeNode("DDL_PROCEDURE_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode57,
            treeNode58,
            treeNode59});
            System.Windows.Forms.TreeNode treeNode61 = new System.Windows.Forms.TreeNode("CREATE_TRIGGER");
            System.Windows.Forms.TreeNode treeNode62 = new System.Windows.Forms.TreeNode("ALTER_TRIGGER");
            System.Windows.Forms.TreeNode treeNode63 = new System.Windows.Forms.TreeNode("DROP_TRIGGER");
            System.Windows.Forms.TreeNode treeNode64 = new System.Windows.Forms.TreeNode("DDL_TRIGGER_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode61,
            treeNode62,
            treeNode63});
            System.Windows.Forms.TreeNode treeNode65 = new System.Windows.Forms.TreeNode("CREATE_EVENT_NOTIFICATION");
            System.Windows.Forms.TreeNode treeNode66 = new System.Windows.Forms.TreeNode("DROP_EVENT_NOTIFICATION");
            System.Windows.Forms.TreeNode treeNode67 = new System.Windows.Forms.TreeNode("DDL_EVENT_NOTIFICATION_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode65,
            treeNode66});
            System.Windows.Forms.TreeNode treeNode68 = new System.Windows.Forms.TreeNode("CREATE_ASSEMBLY");
            System.Windows.Forms.TreeNode treeNode69 = new System.Windows.Forms.TreeNode("ALTER_ASSEMBLY");
            System.Windows.Forms.TreeNode treeNode70 = new System.Windows.Forms.TreeNode("DROP_ASSEMBLY");
            System.Windows.Forms.TreeNode treeNode71 = new System.Windows.Forms.TreeNode("DDL_ASSEMBLY_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode68,
            treeNode69,
            treeNode70});
            System.Windows.Forms.TreeNode treeNode72 = new System.Windows.Forms.TreeNode("CREATE_TYPE");
            System.Windows.Forms.TreeNode treeNode73 = new System.Windows.Forms.TreeNode("DROP_TYPE");
            System.Windows.Forms.TreeNode treeNode74 = new System.Windows.Forms.TreeNode("DDL_TYPE_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode72,
            treeNode73});
            System.Windows.Forms.TreeNode treeNode75 = new System.Windows.Forms.TreeNode("CREATE_CERTIFICATE");
            System.Windows.Forms.TreeNode treeNode76 = new System.Windows.Forms.TreeNode("ALTER_CERTIFICATE");
            System.Windows.Forms.TreeNode treeNode77 = new System.Windows.Forms.TreeNode("DROP_CERTIFICATE");
            System.Windows.Forms.TreeNode treeNode78 = new System.Windows.Forms.TreeNode("DDL_CERTIFICATE_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode75,
            treeNode76,
            treeNode77});
            System.Windows.Forms.TreeNode treeNode79 = new System.Windows.Forms.TreeNode("CREATE_USER");
            System.Windows.Forms.TreeNode treeNode80 = new System.Windows.Forms.TreeNode("ALTER_USER");
            System.Windows.Forms.TreeNode treeNode81 = new System.Windows.Forms.TreeNode("DROP_USER");
            System.Windows.Forms.TreeNode treeNode82 = new System.Windows.Forms.TreeNode("DDL_USER_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode79,
            treeNode80,
            treeNode81});
            System.Windows.Forms.TreeNode treeNode83 = new System.Windows.Forms.TreeNode("CREATE_ROLE");
            System.Windows.Forms.TreeNode treeNode84 = new System.Windows.Forms.TreeNode("ALTER_ROLE");
            System.Windows.Forms.TreeNode treeNode85 = new System.Windows.Forms.TreeNode("DROP_ROLE");
            System.Windows.Forms.TreeNode treeNode86 = new System.Windows.Forms.TreeNode("DDL_ROLE_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode83,
            treeNode84,
            treeNode85});
            System.Windows.Forms.TreeNode treeNode87 = new System.Windows.Forms.TreeNode("CREATE_APPROLE");
            System.Windows.Forms.TreeNode treeNode88 = new System.Windows.Forms.TreeNode("ALTER_APPROLE");
            System.Windows.Forms.TreeNode treeNode89 = new System.Windows.Forms.TreeNode("DROP_APPROLE");
            System.Windows.Forms.TreeNode treeNode90 = new System.Windows.Forms.TreeNode("DDL_APPLICATION_ROLE_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode87,
            treeNode88,
            treeNode89});
            System.Windows.Forms.TreeNode treeNode91 = new System.Windows.Forms.TreeNode("CREATE_SCHEMA");
            System.Windows.Forms.TreeNode treeNode92 = new System.Windows.Forms.TreeNode("ALTER_SCHEMA");
            System.Windows.Forms.TreeNode treeNode93 = new System.Windows.Forms.TreeNode("DROP_SCHEMA");
            System.Windows.Forms.TreeNode treeNode94 = new System.Windows.Forms.TreeNode("DDL_SCHEMA_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode91,
            treeNode92,
            treeNode93});
            System.Windows.Forms.TreeNode treeNode95 = new System.Windows.Forms.TreeNode("GRANT_DATABASE");
            System.Windows.Forms.TreeNode treeNode96 = new System.Windows.Forms.TreeNode("DENY_DATABASE");
            System.Windows.Forms.TreeNode treeNode97 = new System.Windows.Forms.TreeNode("REVOKE_DATABASE");
            System.Windows.Forms.TreeNode treeNode98 = new System.Windows.Forms.TreeNode("DDL_GDR_DATABASE_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode95,
            treeNode96,
            treeNode97});
            System.Windows.Forms.TreeNode treeNode99 = new System.Windows.Forms.TreeNode("ALTER_AUTHORIZATION_DATABASE");
            System.Windows.Forms.TreeNode treeNode100 = new System.Windows.Forms.TreeNode("DDL_AUTHORIZATION_DATABASE_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode99});
            System.Windows.Forms.TreeNode treeNode101 = new System.Windows.Forms.TreeNode("DDL_DATABASE_SECURITY_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode78,
            treeNode82,
            treeNode86,
            treeNode90,
            treeNode94,
            treeNode98,
            treeNode100});
            System.Windows.Forms.TreeNode treeNode102 = new System.Windows.Forms.TreeNode("CREATE_MSGTYPE");
            System.Windows.Forms.TreeNode treeNode103 = new System.Windows.Forms.TreeNode("ALTER_MSGTYPE");
            System.Windows.Forms.TreeNode treeNode104 = new System.Windows.Forms.TreeNode("DROP_MSGTYPE");
            System.Windows.Forms.TreeNode treeNode105 = new System.Windows.Forms.TreeNode("DDL_MESSAGE_TYPE_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode102,
            treeNode103,
            treeNode104});
            System.Windows.Forms.TreeNode treeNode106 = new System.Windows.Forms.TreeNode("CREATE_CONTRACT");
            System.Windows.Forms.TreeNode treeNode107 = new System.Windows.Forms.TreeNode("DROP_CONTRACT");
            System.Windows.Forms.TreeNode treeNode108 = new System.Windows.Forms.TreeNode("DDL_CONTRACT_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode106,
            treeNode107});
            System.Windows.Forms.TreeNode treeNode109 = new System.Windows.Forms.TreeNode("CREATE_QUEUE");
            System.Windows.Forms.TreeNode treeNode110 = new System.Windows.Forms.TreeNode("ALTER_QUEUE");
            System.Windows.Forms.TreeNode treeNode111 = new System.Windows.Forms.TreeNode("DROP_QUEUE");
            System.Windows.Forms.TreeNode treeNode112 = new System.Windows.Forms.TreeNode("DDL_QUEUE_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode109,
            treeNode110,
            treeNode111});
            System.Windows.Forms.TreeNode treeNode113 = new System.Windows.Forms.TreeNode("CREATE_SERVICE");
            System.Windows.Forms.TreeNode treeNode114 = new System.Windows.Forms.TreeNode("ALTER_SERVICE");
            System.Windows.Forms.TreeNode treeNode115 = new System.Windows.Forms.TreeNode("DROP_SERVICE");
            System.Windows.Forms.TreeNode treeNode116 = new System.Windows.Forms.TreeNode("DDL_SERVICE_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode113,
            treeNode114,
            treeNode115});
            System.Windows.Forms.TreeNode treeNode117 = new System.Windows.Forms.TreeNode("CREATE_ROUTE");
            System.Windows.Forms.TreeNode treeNode118 = new System.Windows.Forms.TreeNode("ALTER_ROUTE");
            System.Windows.Forms.TreeNode treeNode119 = new System.Windows.Forms.TreeNode("DROP_ROUTE");
            System.Windows.Forms.TreeNode treeNode120 = new System.Windows.Forms.TreeNode("DDL_ROUTE_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode117,
            treeNode118,
            treeNode119});
            System.Windows.Forms.TreeNode treeNode121 = new System.Windows.Forms.TreeNode("CREATE_REMOTE_SERVICE_BINDING");
            System.Windows.Forms.TreeNode treeNode122 = new System.Windows.Forms.TreeNode("ALTER_REMOTE_SERVICE_BINDING");
            System.Windows.Forms.TreeNode treeNode123 = new System.Windows.Forms.TreeNode("DROP_REMOTE_SERVICE_BINDING");
            System.Windows.Forms.TreeNode treeNode124 = new System.Windows.Forms.TreeNode("DDL_REMOTE_SERVICE_BINDING_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode121,
            treeNode122,
            treeNode123});
            System.Windows.Forms.TreeNode treeNode125 = new System.Windows.Forms.TreeNode("DDL_SSB_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode105,
            treeNode108,
            treeNode112,
            treeNode116,
            treeNode120,
            treeNode124});
            System.Windows.Forms.TreeNode treeNode126 = new System.Windows.Forms.TreeNode("CREATE_XML_SCHEMA_COLLECTION");
            System.Windows.Forms.TreeNode treeNode127 = new System.Windows.Forms.TreeNode("ALTER_XML_SCHEMA_COLLECTION");
            System.Windows.Forms.TreeNode treeNode128 = new System.Windows.Forms.TreeNode("DROP_XML_SCHEMA_COLLECTION");
            System.Windows.Forms.TreeNode treeNode129 = new System.Windows.Forms.TreeNode("DDL_XML_SCHEMA_COLLECTION_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode126,
            treeNode127,
            treeNode128});
            System.Windows.Forms.TreeNode treeNode130 = new System.Windows.Forms.TreeNode("CREATE_PARTITION_FUNCTION");
            System.Windows.Forms.TreeNode treeNode131 = new System.Windows.Forms.TreeNode("ALTER_PARTITION_FUNCTION");
            System.Windows.Forms.TreeNode treeNode132 = new System.Windows.Forms.TreeNode("DROP_PARTITION_FUNCTION");
            System.Windows.Forms.TreeNode treeNode133 = new System.Windows.Forms.TreeNode("DDL_PARTITION_FUNCTION_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode130,
            treeNode131,
            treeNode132});
            System.Windows.Forms.TreeNode treeNode134 = new System.Windows.Forms.TreeNode("CREATE_PARTITION_SCHEME");
            System.Windows.Forms.TreeNode treeNode135 = new System.Windows.Forms.TreeNode("ALTER_PARTITION_SCHEME");
            System.Windows.Forms.TreeNode treeNode136 = new System.Windows.Forms.TreeNode("DROP_PARTITION_SCHEME");
            System.Windows.Forms.TreeNode treeNode137 = new System.Windows.Forms.TreeNode("DDL_PARTITION_SCHEME_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode134,
            treeNode135,
            treeNode136});
            System.Windows.Forms.TreeNode treeNode138 = new System.Windows.Forms.TreeNode("DDL_PARTITION_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode133,
            treeNode137});
            System.Windows.Forms.TreeNode treeNode139 = new System.Windows.Forms.TreeNode("DDL_DATABASE_LEVEL_EVENTS", new System.Windows.Forms.TreeNode[] {
            treeNode49,
            treeNode52,
            treeNode56,
            treeNode60,
            treeNode64,
            treeNode67,
            treeNode71,
            treeNode74,
            treeNode101,
            treeNode125,
            treeNode129,
            treeNode138});
            this.labelCDB = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonExec = new System.Windows.Forms.Button();
            this.panel6 = new System.Windows.Forms.Panel();
            this.textBoxCodeTSQL = new System.Windows.Forms.TextBox();
            this.textBoxCodeCLR = new System.Windows.Forms.TextBox();
            this.radCodeSql = new System.Windows.Forms.RadioButton();
            this.radCodeDotNet = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.buttonUncheck = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.radLocationFor = new System.Windows.Forms.RadioButton();
            this.chknoReplication = new System.Windows.Forms.CheckBox();
            this.radLocationAfter = new System.Windows.Forms.RadioButton();
            this.chkEncrypted = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.unExecAs = new SSMSFather.UserNameCombo();
            this.radExecAsUser = new System.Windows.Forms.RadioButton();
            this.radExecAsSelf = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.radExecAsCaller = new System.Windows.Forms.RadioButton();
            this.treeViewServerScope = new System.Windows.Forms.TreeView();
            this.treeViewDatabaseScope = new System.Windows.Forms.TreeView();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.comboDatabaseList = new System.Windows.Forms.ComboBox();
            this.radScopeDatabase = new System.Windows.Forms.RadioButton();
            this.radScopeServer = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelCDB
            // 
            this.labelCDB.AutoSize = true;
            this.labelCDB.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCDB.Location = new System.Drawing.Point(16, 34);
            this.labelCDB.Name = "labelCDB";
            this.labelCDB.Size = new System.Drawing.Size(152, 18);
            this.labelCDB.TabIndex = 0;
            this.labelCDB.Text = "Create DDL Trigger";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonExec);
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.textBoxName);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new System.Drawing.Point(3, 55);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(600, 633);
            this.panel1.TabIndex = 2;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // buttonExec
            // 
            this.buttonExec.Location = new System.Drawing.Point(442, 595);
            this.buttonExec.Name = "buttonExec";
            this.buttonExec.Size = new System.Drawing.Size(75, 23);
            this.buttonExec.TabIndex = 27;
            this.buttonExec.Text = "&Create";
            this.buttonExec.UseVisualStyleBackColor = true;
            this.buttonExec.Click += new System.EventHandler(this.buttonExec_Click);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.textBoxCodeTSQL);
            this.panel6.Controls.Add(this.textBoxCodeCLR);
            this.panel6.Controls.Add(this.radCodeSql);
            this.panel6.Controls.Add(this.radCodeDotNet);
            this.panel6.Location = new System.Drawing.Point(109, 440);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(426, 149);
            this.panel6.TabIndex = 36;
            // 
            // textBoxCodeTSQL
            // 
            this.textBoxCodeTSQL.Location = new System.Drawing.Point(111, 37);
            this.textBoxCodeTSQL.Multiline = true;
            this.textBoxCodeTSQL.Name = "textBoxCodeTSQL";
            this.textBoxCodeTSQL.Size = new System.Drawing.Size(297, 101);
            this.textBoxCodeTSQL.TabIndex = 37;
            // 
            // textBoxCodeCLR
            // 
            this.textBoxCodeCLR.Location = new System.Drawing.Point(111, 11);
            this.textBoxCodeCLR.Name = "textBoxCodeCLR";
            this.textBoxCodeCLR.Size = new System.Drawing.Size(297, 20);
            this.textBoxCodeCLR.TabIndex = 36;
            // 
            // radCodeSql
            // 
            this.radCodeSql.AutoSize = true;
            this.radCodeSql.Checked = true;
            this.radCodeSql.Location = new System.Drawing.Point(16, 38);
            this.radCodeSql.Name = "radCodeSql";
            this.radCodeSql.Size = new System.Drawing.Size(59, 17);
            this.radCodeSql.TabIndex = 35;
            this.radCodeSql.TabStop = true;
            this.radCodeSql.Text = "T-SQL:";
            this.radCodeSql.UseVisualStyleBackColor = true;
            // 
            // radCodeDotNet
            // 
            this.radCodeDotNet.AutoSize = true;
            this.radCodeDotNet.Location = new System.Drawing.Point(16, 11);
            this.radCodeDotNet.Name = "radCodeDotNet";
            this.radCodeDotNet.Size = new System.Drawing.Size(88, 17);
            this.radCodeDotNet.TabIndex = 34;
            this.radCodeDotNet.Text = "CLR Method:";
            this.radCodeDotNet.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(24, 449);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(68, 13);
            this.label6.TabIndex = 35;
            this.label6.Text = "Trigger Code";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 94);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 13);
            this.label4.TabIndex = 34;
            this.label4.Text = "Trigger Options";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(62, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 33;
            this.label2.Text = "Scope:";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.buttonUncheck);
            this.panel3.Controls.Add(this.panel5);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.treeViewServerScope);
            this.panel3.Controls.Add(this.treeViewDatabaseScope);
            this.panel3.Location = new System.Drawing.Point(109, 83);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(488, 360);
            this.panel3.TabIndex = 32;
            // 
            // buttonUncheck
            // 
            this.buttonUncheck.Location = new System.Drawing.Point(418, 328);
            this.buttonUncheck.Name = "buttonUncheck";
            this.buttonUncheck.Size = new System.Drawing.Size(67, 23);
            this.buttonUncheck.TabIndex = 48;
            this.buttonUncheck.Text = "Untick All";
            this.buttonUncheck.UseVisualStyleBackColor = true;
            this.buttonUncheck.Click += new System.EventHandler(this.buttonUncheck_Click);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.radLocationFor);
            this.panel5.Controls.Add(this.chknoReplication);
            this.panel5.Controls.Add(this.radLocationAfter);
            this.panel5.Controls.Add(this.chkEncrypted);
            this.panel5.Location = new System.Drawing.Point(9, 84);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(399, 25);
            this.panel5.TabIndex = 30;
            // 
            // radLocationFor
            // 
            this.radLocationFor.AutoSize = true;
            this.radLocationFor.Checked = true;
            this.radLocationFor.Location = new System.Drawing.Point(26, 3);
            this.radLocationFor.Name = "radLocationFor";
            this.radLocationFor.Size = new System.Drawing.Size(40, 17);
            this.radLocationFor.TabIndex = 38;
            this.radLocationFor.TabStop = true;
            this.radLocationFor.Text = "For";
            this.radLocationFor.UseVisualStyleBackColor = true;
            // 
            // chknoReplication
            // 
            this.chknoReplication.AutoSize = true;
            this.chknoReplication.Location = new System.Drawing.Point(165, 4);
            this.chknoReplication.Name = "chknoReplication";
            this.chknoReplication.Size = new System.Drawing.Size(117, 17);
            this.chknoReplication.TabIndex = 45;
            this.chknoReplication.Text = "Not For Replication";
            this.chknoReplication.UseVisualStyleBackColor = true;
            this.chknoReplication.Visible = false;
            // 
            // radLocationAfter
            // 
            this.radLocationAfter.AutoSize = true;
            this.radLocationAfter.Location = new System.Drawing.Point(72, 3);
            this.radLocationAfter.Name = "radLocationAfter";
            this.radLocationAfter.Size = new System.Drawing.Size(47, 17);
            this.radLocationAfter.TabIndex = 39;
            this.radLocationAfter.Text = "After";
            this.radLocationAfter.UseVisualStyleBackColor = true;
            // 
            // chkEncrypted
            // 
            this.chkEncrypted.AutoSize = true;
            this.chkEncrypted.Location = new System.Drawing.Point(288, 5);
            this.chkEncrypted.Name = "chkEncrypted";
            this.chkEncrypted.Size = new System.Drawing.Size(74, 17);
            this.chkEncrypted.TabIndex = 0;
            this.chkEncrypted.Text = "Encrypted";
            this.chkEncrypted.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.unExecAs);
            this.panel4.Controls.Add(this.radExecAsUser);
            this.panel4.Controls.Add(this.radExecAsSelf);
            this.panel4.Controls.Add(this.label5);
            this.panel4.Controls.Add(this.radExecAsCaller);
            this.panel4.Location = new System.Drawing.Point(9, 2);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(362, 77);
            this.panel4.TabIndex = 29;
            // 
            // unExecAs
            // 
            this.unExecAs.FormattingEnabled = true;
            this.unExecAs.Location = new System.Drawing.Point(171, 48);
            this.unExecAs.Name = "unExecAs";
            this.unExecAs.Size = new System.Drawing.Size(162, 21);
            this.unExecAs.TabIndex = 30;
            // 
            // radExecAsUser
            // 
            this.radExecAsUser.AutoSize = true;
            this.radExecAsUser.Location = new System.Drawing.Point(94, 50);
            this.radExecAsUser.Name = "radExecAsUser";
            this.radExecAsUser.Size = new System.Drawing.Size(50, 17);
            this.radExecAsUser.TabIndex = 34;
            this.radExecAsUser.Text = "User:";
            this.radExecAsUser.UseVisualStyleBackColor = true;
            this.radExecAsUser.CheckedChanged += new System.EventHandler(this.radExecAs_CheckedChanged);
            // 
            // radExecAsSelf
            // 
            this.radExecAsSelf.AutoSize = true;
            this.radExecAsSelf.Location = new System.Drawing.Point(94, 31);
            this.radExecAsSelf.Name = "radExecAsSelf";
            this.radExecAsSelf.Size = new System.Drawing.Size(43, 17);
            this.radExecAsSelf.TabIndex = 32;
            this.radExecAsSelf.Text = "Self";
            this.radExecAsSelf.UseVisualStyleBackColor = true;
            this.radExecAsSelf.CheckedChanged += new System.EventHandler(this.radExecAs_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(30, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 13);
            this.label5.TabIndex = 31;
            this.label5.Text = "Exec As:";
            // 
            // radExecAsCaller
            // 
            this.radExecAsCaller.AutoSize = true;
            this.radExecAsCaller.Checked = true;
            this.radExecAsCaller.Location = new System.Drawing.Point(94, 13);
            this.radExecAsCaller.Name = "radExecAsCaller";
            this.radExecAsCaller.Size = new System.Drawing.Size(94, 17);
            this.radExecAsCaller.TabIndex = 29;
            this.radExecAsCaller.TabStop = true;
            this.radExecAsCaller.Text = "Caller (Default)";
            this.radExecAsCaller.UseVisualStyleBackColor = true;
            this.radExecAsCaller.CheckedChanged += new System.EventHandler(this.radExecAs_CheckedChanged);
            // 
            // treeViewServerScope
            // 
            this.treeViewServerScope.CheckBoxes = true;
            this.treeViewServerScope.Location = new System.Drawing.Point(16, 115);
            this.treeViewServerScope.Name = "treeViewServerScope";
            treeNode17.Name = "Node1";
            treeNode17.Text = "CREATE_DATABASE";
            treeNode18.Name = "Node2";
            treeNode18.Text = "ALTER_DATABASE";
            treeNode19.Name = "Node3";
            treeNode19.Text = "DROP_DATABASE";
            treeNode20.Name = "Node6";
            treeNode20.Text = "CREATE_ENDPOINT";
            treeNode21.Name = "Node7";
            treeNode21.Text = "ALTER_ENDPOINT";
            treeNode22.Name = "Node8";
            treeNode22.Text = "DROP_ENDPOINT";
            treeNode23.Name = "Node4";
            treeNode23.Text = "DDL_ENDPOINT_EVENTS";
            treeNode24.Name = "Node12";
            treeNode24.Text = "CREATE_LOGIN";
            treeNode25.Name = "Node13";
            treeNode25.Text = "ALTER_LOGIN";
            treeNode26.Name = "Node14";
            treeNode26.Text = "DROP_LOGIN";
            treeNode27.Name = "Node9";
            treeNode27.Text = "DDL_LOGIN_EVENTS";
            treeNode28.Name = "Node10";
            treeNode28.Text = "DDL_GDR_SERVER_EVENTS";
            treeNode29.Name = "Node11";
            treeNode29.Text = "DDL_AUTHORIZATION_SERVER_EVENTS";
            treeNode30.Name = "Node5";
            treeNode30.Text = "DDL_SERVER_SECURITY_EVENTS";
            treeNode31.Name = "Node0";
            treeNode31.Text = "DDL_SERVER_LEVEL_EVENTS";
            this.treeViewServerScope.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode31});
            this.treeViewServerScope.Size = new System.Drawing.Size(392, 237);
            this.treeViewServerScope.TabIndex = 46;
            this.treeViewServerScope.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewScope_AfterCheck);
            this.treeViewServerScope.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewScope_AfterSelect);
            // 
            // treeViewDatabaseScope
            // 
            this.treeViewDatabaseScope.CheckBoxes = true;
            this.treeViewDatabaseScope.Location = new System.Drawing.Point(16, 115);
            this.treeViewDatabaseScope.Name = "treeViewDatabaseScope";
            treeNode32.Name = "Node6";
            treeNode32.Text = "CREATE_TABLE";
            treeNode33.Name = "Node7";
            treeNode33.Text = "ALTER_TABLE";
            treeNode34.Name = "Node8";
            treeNode34.Text = "DROP_TABLE";
            treeNode35.Name = "Node2";
            treeNode35.Text = "DDL_TABLE_EVENTS";
            treeNode36.Name = "Node9";
            treeNode36.Text = "CREATE_VIEW";
            treeNode37.Name = "Node10";
            treeNode37.Text = "ALTER_VIEW";
            treeNode38.Name = "Node11";
            treeNode38.Text = "DROP_VIEW";
            treeNode39.Name = "Node3";
            treeNode39.Text = "DDL_VIEW_EVENTS";
            treeNode40.Name = "Node18";
            treeNode40.Text = "CREATE_STATISTICS";
            treeNode41.Name = "Node15";
            treeNode41.Text = "DROP_STATISTICS";
            treeNode42.Name = "Node14";
            treeNode42.Text = "UPDATE_STATISTICS";
            treeNode43.Name = "Node5";
            treeNode43.Text = "DDL_STATISTICS_EVENTS";
            treeNode44.Name = "Node12";
            treeNode44.Text = "CREATE_INDEX";
            treeNode45.Name = "Node13";
            treeNode45.Text = "ALTER_INDEX";
            treeNode46.Name = "Node16";
            treeNode46.Text = "DROP_INDEX";
            treeNode47.Name = "Node17";
            treeNode47.Text = "CREATE_XML_INDEX";
            treeNode48.Name = "Node4";
            treeNode48.Text = "DDL_INDEX_EVENTS";
            treeNode49.Name = "Node1";
            treeNode49.Text = "DDL_TABLE_VIEW_EVENTS";
            treeNode50.Name = "Node20";
            treeNode50.Text = "CREATE_SYNONYM";
            treeNode51.Name = "Node21";
            treeNode51.Text = "DROP_SYNONYM";
            treeNode52.Name = "Node19";
            treeNode52.Text = "DDL_SYNONYM_EVENTS";
            treeNode53.Name = "Node23";
            treeNode53.Text = "CREATE_FUNCTION";
            treeNode54.Name = "Node24";
            treeNode54.Text = "ALTER_FUNCTION";
            treeNode55.Name = "Node25";
            treeNode55.Text = "DROP_FUNCTION";
            treeNode56.Name = "Node22";
            treeNode56.Text = "DDL_FUNCTION_EVENTS";
            treeNode57.Name = "Node27";
            treeNode57.Text = "CREATE_PROCEDURE";
            treeNode58.Name = "Node28";
            treeNode58.Text = "ALTER_PROCEDURE";
            treeNode59.Name = "Node29";
            treeNode59.Text = "DROP_PROCEDURE";
            treeNode60.Name = "Node26";
            treeNode60.Text = "DDL_PROCEDURE_EVENTS";
            treeNode61.Name = "Node31";
            treeNode61.Text = "CREATE_TRIGGER";
            treeNode62.Name = "Node32";
            treeNode62.Text = "ALTER_TRIGGER";
            treeNode63.Name = "Node33";
            treeNode63.Text = "DROP_TRIGGER";
            treeNode64.Name = "Node30";
            treeNode64.Text = "DDL_TRIGGER_EVENTS";
            treeNode65.Name = "Node35";
            treeNode65.Text = "CREATE_EVENT_NOTIFICATION";
            treeNode66.Name = "Node36";
            treeNode66.Text = "DROP_EVENT_NOTIFICATION";
            treeNode67.Name = "Node34";
            treeNode67.Text = "DDL_EVENT_NOTIFICATION_EVENTS";
            treeNode68.Name = "Node1";
            treeNode68.Text = "CREATE_ASSEMBLY";
            treeNode69.Name = "Node2";
            treeNode69.Text = "ALTER_ASSEMBLY";
            treeNode70.Name = "Node3";
            treeNode70.Text = "DROP_ASSEMBLY";
            treeNode71.Name = "Node0";
            treeNode71.Text = "DDL_ASSEMBLY_EVENTS";
            treeNode72.Name = "Node5";
            treeNode72.Text = "CREATE_TYPE";
            treeNode73.Name = "Node6";
            treeNode73.Text = "DROP_TYPE";
            treeNode74.Name = "Node4";
            treeNode74.Text = "DDL_TYPE_EVENTS";
            treeNode75.Name = "Node1";
            treeNode75.Text = "CREATE_CERTIFICATE";
            treeNode76.Name = "Node2";
            treeNode76.Text = "ALTER_CERTIFICATE";
            treeNode77.Name = "Node3";
            treeNode77.Text = "DROP_CERTIFICATE";
            treeNode78.Name = "Node0";
            treeNode78.Text = "DDL_CERTIFICATE_EVENTS";
            treeNode79.Name = "Node5";
            treeNode79.Text = "CREATE_USER";
            treeNode80.Name = "Node6";
            treeNode80.Text = "ALTER_USER";
            treeNode81.Name = "Node7";
            treeNode81.Text = "DROP_USER";
            treeNode82.Name = "Node4";
            treeNode82.Text = "DDL_USER_EVENTS";
            treeNode83.Name = "Node9";
            treeNode83.Text = "CREATE_ROLE";
            treeNode84.Name = "Node10";
            treeNode84.Text = "ALTER_ROLE";
            treeNode85.Name = "Node11";
            treeNode85.Text = "DROP_ROLE";
            treeNode86.Name = "Node8";
            treeNode86.Text = "DDL_ROLE_EVENTS";
            treeNode87.Name = "Node13";
            treeNode87.Text = "CREATE_APPROLE";
            treeNode88.Name = "Node14";
            treeNode88.Text = "ALTER_APPROLE";
            treeNode89.Name = "Node15";
            treeNode89.Text = "DROP_APPROLE";
            treeNode90.Name = "Node12";
            treeNode90.Text = "DDL_APPLICATION_ROLE_EVENTS";
            treeNode91.Name = "Node17";
            treeNode91.Text = "CREATE_SCHEMA";
            treeNode92.Name = "Node18";
            treeNode92.Text = "ALTER_SCHEMA";
            treeNode93.Name = "Node19";
            treeNode93.Text = "DROP_SCHEMA";
            treeNode94.Name = "Node16";
            treeNode94.Text = "DDL_SCHEMA_EVENTS";
            treeNode95.Name = "Node21";
            treeNode95.Text = "GRANT_DATABASE";
            treeNode96.Name = "Node22";
            treeNode96.Text = "DENY_DATABASE";
            treeNode97.Name = "Node23";
            treeNode97.Text = "REVOKE_DATABASE";
            treeNode98.Name = "Node20";
            treeNode98.Text = "DDL_GDR_DATABASE_EVENTS";
            treeNode99.Name = "Node25";
            treeNode99.Text = "ALTER_AUTHORIZATION_DATABASE";
            treeNode100.Name = "Node24";
            treeNode100.Text = "DDL_AUTHORIZATION_DATABASE_EVENTS";
            treeNode101.Name = "Node7";
            treeNode101.Text = "DDL_DATABASE_SECURITY_EVENTS";
            treeNode102.Name = "Node28";
            treeNode102.Text = "CREATE_MSGTYPE";
            treeNode103.Name = "Node29";
            treeNode103.Text = "ALTER_MSGTYPE";
            treeNode104.Name = "Node30";
            treeNode104.Text = "DROP_MSGTYPE";
            treeNode105.Name = "Node27";
            treeNode105.Text = "DDL_MESSAGE_TYPE_EVENTS";
            treeNode106.Name = "Node32";
            treeNode106.Text = "CREATE_CONTRACT";
            treeNode107.Name = "Node33";
            treeNode107.Text = "DROP_CONTRACT";
            treeNode108.Name = "Node31";
            treeNode108.Text = "DDL_CONTRACT_EVENTS";
            treeNode109.Name = "Node35";
            treeNode109.Text = "CREATE_QUEUE";
            treeNode110.Name = "Node36";
            treeNode110.Text = "ALTER_QUEUE";
            treeNode111.Name = "Node37";
            treeNode111.Text = "DROP_QUEUE";
            treeNode112.Name = "Node34";
            treeNode112.Text = "DDL_QUEUE_EVENTS";
            treeNode113.Name = "Node39";
            treeNode113.Text = "CREATE_SERVICE";
            treeNode114.Name = "Node40";
            treeNode114.Text = "ALTER_SERVICE";
            treeNode115.Name = "Node41";
            treeNode115.Text = "DROP_SERVICE";
            treeNode116.Name = "Node38";
            treeNode116.Text = "DDL_SERVICE_EVENTS";
            treeNode117.Name = "Node43";
            treeNode117.Text = "CREATE_ROUTE";
            treeNode118.Name = "Node44";
            treeNode118.Text = "ALTER_ROUTE";
            treeNode119.Name = "Node45";
            treeNode119.Text = "DROP_ROUTE";
            treeNode120.Name = "Node42";
            treeNode120.Text = "DDL_ROUTE_EVENTS";
            treeNode121.Name = "Node47";
            treeNode121.Text = "CREATE_REMOTE_SERVICE_BINDING";
            treeNode122.Name = "Node48";
            treeNode122.Text = "ALTER_REMOTE_SERVICE_BINDING";
            treeNode123.Name = "Node49";
            treeNode123.Text = "DROP_REMOTE_SERVICE_BINDING";
            treeNode124.Name = "Node46";
            treeNode124.Text = "DDL_REMOTE_SERVICE_BINDING_EVENTS";
            treeNode125.Name = "Node26";
            treeNode125.Text = "DDL_SSB_EVENTS";
            treeNode126.Name = "Node1";
            treeNode126.Text = "CREATE_XML_SCHEMA_COLLECTION";
            treeNode127.Name = "Node2";
            treeNode127.Text = "ALTER_XML_SCHEMA_COLLECTION";
            treeNode128.Name = "Node3";
            treeNode128.Text = "DROP_XML_SCHEMA_COLLECTION";
            treeNode129.Name = "Node0";
            treeNode129.Text = "DDL_XML_SCHEMA_COLLECTION_EVENTS";
            treeNode130.Name = "Node7";
            treeNode130.Text = "CREATE_PARTITION_FUNCTION";
            treeNode131.Name = "Node8";
            treeNode131.Text = "ALTER_PARTITION_FUNCTION";
            treeNode132.Name = "Node9";
            treeNode132.Text = "DROP_PARTITION_FUNCTION";
            treeNode133.Name = "Node5";
            treeNode133.Text = "DDL_PARTITION_FUNCTION_EVENTS";
            treeNode134.Name = "Node10";
            treeNode134.Text = "CREATE_PARTITION_SCHEME";
            treeNode135.Name = "Node11";
            treeNode135.Text = "ALTER_PARTITION_SCHEME";
            treeNode136.Name = "Node12";
            treeNode136.Text = "DROP_PARTITION_SCHEME";
            treeNode137.Name = "Node6";
            treeNode137.Text = "DDL_PARTITION_SCHEME_EVENTS";
            treeNode138.Name = "Node4";
            treeNode138.Text = "DDL_PARTITION_EVENTS";
            treeNode139.Name = "Node0";
            treeNode139.Text = "DDL_DATABASE_LEVEL_EVENTS";
            this.treeViewDatabaseScope.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode139});
            this.treeViewDatabaseScope.Size = new System.Drawing.Size(392, 236);
            this.treeViewDatabaseScope.TabIndex = 47;
            this.treeViewDatabaseScope.Visible = false;
            this.treeViewDatabaseScope.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewScope_AfterCheck);
            this.treeViewDatabaseScope.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewScope_AfterSelect);
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(109, 13);
            this.textBoxName.MaxLength = 128;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(319, 20);
            this.textBoxName.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(65, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 27;
            this.label1.Text = "Name:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.comboDatabaseList);
            this.panel2.Controls.Add(this.radScopeDatabase);
            this.panel2.Controls.Add(this.radScopeServer);
            this.panel2.Location = new System.Drawing.Point(109, 28);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(360, 61);
            this.panel2.TabIndex = 31;
            // 
            // comboDatabaseList
            // 
            this.comboDatabaseList.FormattingEnabled = true;
            this.comboDatabaseList.Location = new System.Drawing.Point(103, 28);
            this.comboDatabaseList.Name = "comboDatabaseList";
            this.comboDatabaseList.Size = new System.Drawing.Size(239, 21);
            this.comboDatabaseList.TabIndex = 35;
            this.comboDatabaseList.SelectedIndexChanged += new System.EventHandler(this.comboDatabaseList_SelectedIndexChanged);
            // 
            // radScopeDatabase
            // 
            this.radScopeDatabase.AutoSize = true;
            this.radScopeDatabase.Location = new System.Drawing.Point(9, 29);
            this.radScopeDatabase.Name = "radScopeDatabase";
            this.radScopeDatabase.Size = new System.Drawing.Size(72, 17);
            this.radScopeDatabase.TabIndex = 34;
            this.radScopeDatabase.Text = "DataBase";
            this.radScopeDatabase.UseVisualStyleBackColor = true;
            this.radScopeDatabase.CheckedChanged += new System.EventHandler(this.radScopeDatabase_CheckedChanged);
            // 
            // radScopeServer
            // 
            this.radScopeServer.AutoSize = true;
            this.radScopeServer.Checked = true;
            this.radScopeServer.Location = new System.Drawing.Point(9, 11);
            this.radScopeServer.Name = "radScopeServer";
            this.radScopeServer.Size = new System.Drawing.Size(56, 17);
            this.radScopeServer.TabIndex = 33;
            this.radScopeServer.TabStop = true;
            this.radScopeServer.Text = "Server";
            this.radScopeServer.UseVisualStyleBackColor = true;
            this.radScopeServer.CheckedChanged += new System.EventHandler(this.radScopeServer_CheckedChanged);
            // 
            // ucTriggerDDL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScroll = true;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelCDB);
            this.Name = "ucTriggerDDL";
            this.Size = new System.Drawing.Size(650, 701);
            this.Load += new System.EventHandler(this.ucTriggerDDL_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		private Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.INodeInformation _nodeInfo;
		private bool _bIsAlter;
		/// <summary>
		/// Database the trigger belongs to; it is also updated by the database combo and the
		/// database scope radio.
		/// </summary>
		private string _szDbName;
		private string _szTriggerName;
		/// <summary>
		/// Chooses which tree, catalog views and USE prefix the code uses; the scope radio handlers
		/// rewrite it.
		/// </summary>
		private bool _bServerScope;

		#region PARSE_SQL_SECTION
		/// <summary>
		/// Passed to GetNextSqlToken by value and returned, so callers must keep the returned copy.
		/// pos is the index of the next unread character, and AtEndOfString is set for empty text
		/// or when scanning runs off the end.
		/// </summary>
		private struct SQL_STRING_TOKENIZER
		{
			public SQL_STRING_TOKENIZER(string szFullText)
			{
				FullText = szFullText;
				AtEndOfString = false;
				pos = 0;
				Current_Token = "";
				if (FullText.Length == 0)
					AtEndOfString = true;
			}
			public string Current_Token;
			public string FullText;
			public int pos;
			public bool AtEndOfString;
		}
		#endregion PARSE_SQL_SECTION

		#region Private_Member_area
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelCDB;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Button buttonExec;
		private System.Windows.Forms.TextBox textBoxCodeTSQL;
		private System.Windows.Forms.TextBox textBoxCodeCLR;
		private System.Windows.Forms.RadioButton radCodeSql;
		private System.Windows.Forms.RadioButton radCodeDotNet;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.CheckBox chknoReplication;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.RadioButton radLocationFor;
		private System.Windows.Forms.RadioButton radLocationAfter;
		private System.Windows.Forms.Panel panel4;
		/// <summary>
		/// FillList reloads it for either a database name or "ServerPrincipals"; SetUserName and
		/// GetUserName move the chosen principal in and out.
		/// </summary>
		private UserNameCombo unExecAs;
		private System.Windows.Forms.RadioButton radExecAsUser;
		private System.Windows.Forms.RadioButton radExecAsSelf;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.RadioButton radExecAsCaller;
		private System.Windows.Forms.CheckBox chkEncrypted;
		private System.Windows.Forms.Panel panel2;

		#endregion Private_Member_area
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboDatabaseList;
		private System.Windows.Forms.RadioButton radScopeDatabase;
		private System.Windows.Forms.RadioButton radScopeServer;
		private System.Windows.Forms.TreeView treeViewServerScope;
		private System.Windows.Forms.TreeView treeViewDatabaseScope;
		private System.Windows.Forms.Button buttonUncheck;
	}
}
