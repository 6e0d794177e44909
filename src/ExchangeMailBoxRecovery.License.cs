/*
 * Checks a per-user license kept in the registry, loads product details, and opens an ESENT
 * database read-only to scan its catalog. CheckLicense reads the values that SaveProductData and
 * SaveSiteData write under the key path held in ftEhIxjkA9, downloads or builds product XML when
 * none is stored, and decrypts and decompresses the stored license XML before testing its status.
 * AttachEdbDatabase stores the instance, session and database id in fields that CloseEdbDatabase
 * and LoadTablesAndColumns later use, so it has to run first. ReadObjectTables scans the
 * MSysObjects catalog and records one table name in attachmentTableName2003.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Net;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

using Microsoft.Isam.Esent.Interop;
using Microsoft.Win32;

namespace ExchangeMailBoxRecovery
{
	public partial class ExchangeMailBoxRecovery : Form
	{
		/// <summary>
		/// Returns true only when a stored, decoded license parses and its STATUS is "ACTIVE"; the
		/// first run with no registry key and every other path return false. Product details are
		/// loaded into irGhu0naow on both paths, so they are available whether or not the license
		/// is valid. Exceptions from the network, the stored data and XML parsing are swallowed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool CheckLicense()
		{
			string licenseXml = "";
			string productXml = "";
			try
			{
				// Only NotImplementedException is caught around this query, so any other exception
				// raised while enumerating leaves CheckLicense.
				ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("SELECT UniqueID FROM SoftwareLicensingService");
				foreach (ManagementObject service in managementObjectSearcher.Get())
				{
					service["UniqueID"].ToString();
				}
			}
			catch (NotImplementedException)
			{
			}
			string keyPath = ftEhIxjkA9;
			// OpenSubKey opens read-only and yields null when the key is absent, which marks a
			// first run; the branch below then creates the key through SaveProductData.
			RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(keyPath);
			if (registryKey == null)
			{
				if (productXml == "")
				{
					// The id in cmohPRhGyp is appended to the query string; any download failure
					// leaves data null and selects the built-in XML below.
					string updateUrl = "http://update.vendor.example/software_pd_update.php?pid=" + cmohPRhGyp;
					byte[] data = null;
					try
					{
						using (WebClient webClient = new WebClient())
						{
							data = webClient.DownloadData(updateUrl);
						}
					}
					catch (Exception)
					{
					}
					if (data != null)
					{
						// The response bytes are decoded as UTF-8 regardless of any charset the
						// server reports.
						productXml = Encoding.GetEncoding("UTF-8").GetString(data);
					}
					else
					{
						// Built-in fallback using the same element names the parser below reads,
						// so a failed download still fills every product field.
						productXml = "<root>";
						productXml += "<product>";
						productXml += "<title>MailBoxRecovery Standard</title>";
						productXml += "<version>3.0 / 3.0.1";
						productXml += "</version>";
						productXml += "<buyurl>http://vendor.example/buy-now/mailbox-recovery-standard.php";
						productXml += "</buyurl>";
						productXml += "<sales>sales@vendor.example";
						productXml += "</sales>";
						productXml += "<support>support@vendor.example";
						productXml += "</support>";
						productXml += "<helpurl>http://www.vendor.example/mailbox-recovery.php#s-1";
						productXml += "</helpurl>";
						productXml += "<support_url>http://www.vendor.example/support.html";
						productXml += "</support_url>";
						productXml += "<about_url>http://www.vendor.example/about-us.html";
						productXml += "</about_url>";
						productXml += "<contact_url>http://www.vendor.example/about-us.html";
						productXml += "</contact_url>";
						productXml += "<demo_url>http://www.vendor.example";
						productXml += "</demo_url>";
						productXml += "</product>";
						productXml += "</root>";
					}
					// Persisting it as pd_data lets the next run find the product XML in the
					// registry and skip the download.
					SaveProductData(productXml);
				}
				if (productXml != "")
				{
					try
					{
						XDocument productDocument = XDocument.Parse(productXml);
						if (productDocument != null)
						{
							// Each product element overwrites the same fields, so with several the
							// last one wins; a missing child makes Element return null, the
							// exception is swallowed, and fields assigned before it keep their new
							// values.
							foreach (XElement productElement in productDocument.Root.Elements("product"))
							{
								irGhu0naow.pd_title = productElement.Element("title").Value.ToString();
								irGhu0naow.pd_version = productElement.Element("version").Value.ToString();
								irGhu0naow.pd_buyurl = productElement.Element("buyurl").Value.ToString();
								irGhu0naow.pd_sales = productElement.Element("sales").Value.ToString();
								irGhu0naow.pd_support = productElement.Element("support").Value.ToString();
								irGhu0naow.pd_helpurl = productElement.Element("helpurl").Value.ToString();
								irGhu0naow.pd_support_url = productElement.Element("support_url").Value.ToString();
								irGhu0naow.pd_about_url = productElement.Element("about_url").Value.ToString();
								irGhu0naow.pd_contact_url = productElement.Element("contact_url").Value.ToString();
								irGhu0naow.pd_demo_url = productElement.Element("demo_url").Value.ToString();
							}
						}
					}
					catch (Exception)
					{
					}
				}
				// A first run reports unlicensed even after product data has been saved.
				return false;
			}
			// Only the two named values are read; any other value names under the key are ignored.
			string[] valueNames = registryKey.GetValueNames();
			foreach (string valueName in valueNames)
			{
				if (valueName == "sf_site_data")
				{
					// sf_site_data holds the license text written by SaveSiteData, still encrypted
					// and compressed at this point.
					r8rhtWh4rI = registryKey.GetValue(valueName).ToString();
				}
				if (valueName == "pd_data")
				{
					productXml = registryKey.GetValue(valueName).ToString();
				}
			}
			try
			{
				// The raw text is assigned first, so if DecryptString or DecompressString throws,
				// licenseXml keeps the undecoded text rather than staying empty.
				licenseXml = r8rhtWh4rI;
				licenseXml = DecompressString(DecryptString(licenseXml));
			}
			catch (Exception)
			{
			}
			// Same fetch-or-fallback as the first-run branch, reached when the key exists but
			// holds no pd_data value.
			if (productXml == "")
			{
				string updateUrl = "http://update.vendor.example/software_pd_update.php?pid=" + cmohPRhGyp;
				byte[] data = null;
				try
				{
					using (WebClient webClient = new WebClient())
					{
						data = webClient.DownloadData(updateUrl);
					}
				}
				catch (Exception)
				{
				}
				if (data != null)
				{
					productXml = Encoding.GetEncoding("UTF-8").GetString(data);
				}
				else
				{
					productXml = "<root>";
					productXml += "<product>";
					productXml += "<title>MailBoxRecovery Standard</title>";
					productXml += "<version>3.0 / 3.0.1";
					productXml += "</version>";
					productXml += "<buyurl>http://vendor.example/buy-now/mailbox-recovery-standard.php";
					productXml += "</buyurl>";
					productXml += "<sales>sales@vendor.example";
					productXml += "</sales>";
					productXml += "<support>support@vendor.example";
					productXml += "</support>";
					productXml += "<helpurl>http://www.vendor.example/mailbox-recovery.php#s-1";
					productXml += "</helpurl>";
					productXml += "<support_url>http://www.vendor.example/support.html";
					productXml += "</support_url>";
					productXml += "<about_url>http://www.vendor.example/about-us.html";
					productXml += "</about_url>";
					productXml += "<contact_url>http://www.vendor.example/about-us.html";
					productXml += "</contact_url>";
					productXml += "<demo_url>http://www.vendor.example";
					productXml += "</demo_url>";
					productXml += "</product>";
					productXml += "</root>";
				}
				SaveProductData(productXml);
			}
			if (productXml != "")
			{
				try
				{
					XDocument productDocument = XDocument.Parse(productXml);
					if (productDocument != null)
					{
						foreach (XElement productElement in productDocument.Root.Elements("product"))
						{
							irGhu0naow.pd_title = productElement.Element("title").Value.ToString();
							irGhu0naow.pd_version = productElement.Element("version").Value.ToString();
							irGhu0naow.pd_buyurl = productElement.Element("buyurl").Value.ToString();
							irGhu0naow.pd_sales = productElement.Element("sales").Value.ToString();
							irGhu0naow.pd_support = productElement.Element("support").Value.ToString();
							irGhu0naow.pd_helpurl = productElement.Element("helpurl").Value.ToString();
							irGhu0naow.pd_support_url = productElement.Element("support_url").Value.ToString();
							irGhu0naow.pd_about_url = productElement.Element("about_url").Value.ToString();
							irGhu0naow.pd_contact_url = productElement.Element("contact_url").Value.ToString();
							irGhu0naow.pd_demo_url = productElement.Element("demo_url").Value.ToString();
						}
					}
				}
				catch (Exception)
				{
				}
			}
			// An empty licenseXml skips both parsing and the status test and returns false.
			if (licenseXml != "")
			{
				if (licenseXml != null)
				{
					try
					{
						XDocument licenseDocument = XDocument.Parse(licenseXml);
						if (licenseDocument != null)
						{
							// The element name must match "Lisence" exactly as spelled here; if
							// parsing fails, b7lhokqAEd keeps whatever it already held, and the
							// status test below uses that.
							foreach (XElement licenseElement in licenseDocument.Root.Elements("Lisence"))
							{
								b7lhokqAEd.Product = licenseElement.Element("Product").Value.ToString();
								b7lhokqAEd.Plan = licenseElement.Element("Plan").Value.ToString();
								b7lhokqAEd.email_id = licenseElement.Element("email_id").Value.ToString();
								b7lhokqAEd.machine_id = licenseElement.Element("machine_id").Value.ToString();
								b7lhokqAEd.serial_no = licenseElement.Element("serial_no").Value.ToString();
								b7lhokqAEd.start_date = licenseElement.Element("start_date").Value.ToString();
								b7lhokqAEd.expire_date = licenseElement.Element("expire_date").Value.ToString();
								b7lhokqAEd.STATUS = licenseElement.Element("STATUS").Value.ToString();
								b7lhokqAEd.signature = licenseElement.Element("signature").Value.ToString();
							}
						}
					}
					catch (Exception)
					{
					}
				}
				// The comparison is exact and case-sensitive, so "Active" or "ACTIVE " returns
				// false.
				if (b7lhokqAEd.STATUS == "ACTIVE")
				{
					return true;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// Encodes the input in the system's default ANSI code page, so the same string can hash
		/// differently on machines with different locales, then writes each of the 16 hash bytes as
		/// two lowercase hex digits, giving 32 characters (a byte of 10 becomes "0a").
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string ComputeMd5Hex(string input)
		{
			MD5 md5 = MD5.Create();
			byte[] hash = md5.ComputeHash(Encoding.Default.GetBytes(input));
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < hash.Length; i++)
			{
				stringBuilder.Append(hash[i].ToString("x2"));
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Creates or opens the key under HKEY_CURRENT_USER and writes the string as pd_data,
		/// replacing any earlier value; CheckLicense reads it back as product XML.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveProductData(string data)
		{
			string subKey = ftEhIxjkA9;
			RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(subKey);
			registryKey.SetValue("pd_data", (object)data, RegistryValueKind.String);
		}

		/// <summary>
		/// Writes the string as sf_site_data under the same key; CheckLicense passes this value
		/// through DecryptString and then DecompressString, so it must be stored in that encoded
		/// form.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SaveSiteData(string data)
		{
			string subKey = ftEhIxjkA9;
			RegistryKey registryKey = Registry.CurrentUser.CreateSubKey(subKey);
			registryKey.SetValue("sf_site_data", (object)data, RegistryValueKind.String);
		}

		/// <summary>
		/// Returns true once attach and open succeed, even if LoadTablesAndColumns then throws;
		/// returns false if instance setup, attach or open throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool AttachEdbDatabase(string pathinput, int pageSize, long id2)
		{
			try
			{
				// DatabasePageSize is a process-wide setting and has to be set before Init; a
				// value that differs from the file's page size makes the attach fail.
				SystemParameters.DatabasePageSize = pageSize;
				// A new GUID as the instance name avoids a clash with any other instance in the
				// process.
				Instance instance = new Instance(Guid.NewGuid().ToString());
				// With recovery off, Init does not replay transaction logs.
				instance.Parameters.Recovery = false;
				instance.Parameters.EnableIndexChecking = false;
				instance.Init();
				Session session = new Session(instance);
				// Instance and session are stored before the attach, so they stay reachable by
				// CloseEdbDatabase even if the attach below throws.
				esentSession = session;
				esentInstance = instance;
				try
				{
					// The ReadOnly attach means this process does not write to the database file.
					Api.JetAttachDatabase(session.JetSesid, pathinput, AttachDatabaseGrbit.ReadOnly);
					Api.JetOpenDatabase(session.JetSesid, pathinput, null, out jetDatabaseId, OpenDatabaseGrbit.None);
					jetSessionId = session.JetSesid;
					try
					{
						LoadTablesAndColumns(jetSessionId, jetDatabaseId, false);
					}
					catch
					{
					}
				}
				catch (Exception)
				{
					return false;
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool CloseEdbDatabase()
		{
			try
			{
				JET_SESID sessionId = jetSessionId;
				// JetTerm ends the instance before JetCloseDatabase runs; any exception is
				// swallowed, and the method returns true on every path.
				Api.JetTerm((JET_INSTANCE)esentInstance);
				Api.JetCloseDatabase(sessionId, jetDatabaseId, CloseDatabaseGrbit.None);
				return true;
			}
			catch
			{
				return true;
			}
		}

		/// <summary>
		/// Builds one string reader per MSysObjects column named Name, Id, ObjidTable or
		/// TemplateTable, in the order the catalog lists them, and records each name's position in
		/// that reader list. Each row is read through all readers, joined with commas and split
		/// again, so those positions index the split fields.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReadObjectTables(JET_SESID session, JET_DBID dbid)
		{
			int templateTableIndex = 0;
			int objidTableIndex = 0;
			int nameIndex = 0;
			int idIndex = 0;
			List<ExMyObjectTable> objects = new List<ExMyObjectTable>();
			List<Func<JET_SESID, JET_TABLEID, string>> readers = new List<Func<JET_SESID, JET_TABLEID, string>>();
			int columnIndex = 0;
			foreach (ColumnInfo column in Api.GetTableColumns(session, dbid, "MSysObjects"))
			{
				Func<JET_SESID, JET_TABLEID, string> idReader = null;
				Func<JET_SESID, JET_TABLEID, string> textReader = null;
				// columnId and encoding are declared inside the loop, so each delegate captures
				// its own column rather than the last one seen.
				JET_COLUMNID columnId = column.Columnid;
				Encoding encoding = (column.Cp == JET_CP.Unicode) ? Encoding.Unicode : Encoding.ASCII;
				if ("Name" == column.Name || "Id" == column.Name || "ObjidTable" == column.Name || "TemplateTable" == column.Name)
				{
					if ("Id" == column.Name || "ObjidTable" == column.Name)
					{
						if (idReader == null)
						{
							// Id and ObjidTable bytes are decoded with the column's own code page,
							// and NUL characters are removed.
							idReader = delegate(JET_SESID sesid, JET_TABLEID tableid)
							{
								byte[] data = Api.RetrieveColumn(sesid, tableid, columnId);
								string value = encoding.GetString(data);
								return value.Replace("\0", "");
							};
						}
						readers.Add(idReader);
					}
					else
					{
						if (textReader == null)
						{
							textReader = delegate(JET_SESID sesid, JET_TABLEID tableid)
							{
								string raw = Encoding.ASCII.GetString(Api.RetrieveColumn(sesid, tableid, columnId));
								string result = string.Empty;
								char[] separators = new char[2]
								{
									'\0',
									'\u0007'
								};
								int start = 0;
								int length = raw.Length;
								for (int j = 0; j < length; j++)
								{
									if (raw[j] == separators[0] || raw[j] == separators[1])
									{
										if (start < j)
										{
											result = result + raw.Substring(start, j - start) + " ";
										}
										start = j + 2;
									}
								}
								if (result.Equals(string.Empty))
								{
									result = encoding.GetString(Api.RetrieveColumn(sesid, tableid, columnId));
								}
								if (!result.Equals(string.Empty))
								{
									return result.TrimEnd();
								}
								return result;
							};
						}
						readers.Add(textReader);
					}
					if (column.Name == "TemplateTable")
					{
						templateTableIndex = columnIndex;
					}
					if (column.Name == "Name")
					{
						nameIndex = columnIndex;
					}
					if (column.Name == "Id")
					{
						idIndex = columnIndex;
					}
					if (column.Name == "ObjidTable")
					{
						objidTableIndex = columnIndex;
					}
					// columnIndex advances only for matched columns, so it counts readers, not
					// catalog columns.
					columnIndex++;
				}
			}
			try
			{
				Func<Func<JET_SESID, JET_TABLEID, string>, string> readRow = null;
				Table table = new Table(session, dbid, "MSysObjects", OpenTableGrbit.ReadOnly);
				try
				{
					// Sequential mode is a scan hint; the reset after the loop clears it.
					Api.JetSetTableSequential(session, table, SetTableSequentialGrbit.None);
					Api.MoveBeforeFirst(session, table);
					do
					{
						try
						{
							if (readRow == null)
							{
								// readRow binds the current session and table so readers.Select
								// can run each reader against the current record; Select is lazy,
								// so the reads happen inside JoinValues, within the try below.
								readRow = reader => reader(session, table);
							}
							IEnumerable<string> values = readers.Select(readRow);
							try
							{
								string row = JoinValues(values, ",");
								// A row is kept only when its joined text contains "Query" or
								// "Subfolder", it splits into more than three fields, and its
								// TemplateTable field is non-empty.
								if (!string.IsNullOrEmpty(row) && (row.Contains("Query") || row.Contains("Subfolder")))
								{
									string[] fields = row.Split(',');
									if (fields.Count() > 3 && fields[templateTableIndex] != "")
									{
										ExMyObjectTable entry = new ExMyObjectTable();
										entry.Id = fields[idIndex];
										entry.Name = fields[nameIndex];
										entry.ObjidTable = fields[objidTableIndex];
										entry.TemplateTable = fields[templateTableIndex];
										objects.Add(entry);
									}
								}
							}
							catch
							{
							}
						}
						catch
						{
						}
					}
					while (Api.TryMoveNext(session, table));
					Api.JetResetTableSequential(session, table, ResetTableSequentialGrbit.None);
					// Only the first entry whose template is "Subfolder" is used: its ObjidTable
					// is compared with each entry's Id, and the first match's Name becomes
					// attachmentTableName2003; with no match the field is left unchanged.
					foreach (ExMyObjectTable folder in objects)
					{
						if (folder.TemplateTable == "Subfolder")
						{
							string parentId = folder.ObjidTable;
							foreach (ExMyObjectTable candidate in objects)
							{
								if (candidate.Id == parentId)
								{
									attachmentTableName2003 = candidate.Name;
									break;
								}
							}
							break;
						}
					}
				}
				finally
				{
					if (table != null)
					{
						table.Dispose();
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// ToArray materializes the sequence, which is when the lazy readers in ReadObjectTables
		/// actually read the current record.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string JoinValues(IEnumerable<string> values, string separator)
		{
			return string.Join(separator, values.ToArray());
		}
	}
}
