/*
 * Defines a DataSet with three tables: users (tblUsers), document types (tblDocs) and documents to
 * send (tblSend). The constructor builds the schema, and the three properties look each table up
 * by the name it was given there. Both tblUsers and tblDocs carry the same certificate columns:
 * name, hash, validTo and certStore. String columns default to the empty string, so a fresh row
 * never reads DBNull in them. The DateTime and int columns get no default, so they do read DBNull
 * until set.
 */
using System;
using System.Data;

namespace evbenor.view
{
    /// <summary>
    /// The program's data: users, document types and the documents to send, kept in one XML file.
    /// </summary>
    public class dsEVBENOR : DataSet
    {
        public dsEVBENOR()
        {
            DataSetName = "dsEVBENOR";

            DataTable users = AddTable("tblUsers", "loginName", "eMail", "identEVBENOR", "pwdEVBENOR", "certName", "certHash");
            users.Columns.Add("validTo", typeof(DateTime));
            users.Columns.Add("certStore", typeof(int));
            // loginName is the key, so adding a second user with the same loginName throws a
            // ConstraintException.
            users.PrimaryKey = new DataColumn[] { users.Columns["loginName"] };

            DataTable docs = AddTable("tblDocs", "docType", "docClass", "keyType", "keyValue", "certName", "certHash");
            docs.Columns.Add("validTo", typeof(DateTime));
            docs.Columns.Add("certStore", typeof(int));
            docs.PrimaryKey = new DataColumn[] { docs.Columns["docType"] };

            DataTable send = new DataTable("tblSend");
            DataColumn id = send.Columns.Add("ID", typeof(int));
            // Ids start at 1 and step by the default increment of 1, so the first three rows get
            // 1, 2 and 3.
            id.AutoIncrement = true;
            id.AutoIncrementSeed = 1;
            send.PrimaryKey = new DataColumn[] { id };
            Tables.Add(send);
            AddColumns(send, "docName", "docFile", "docType", "userName", "status", "correlationID", "endPoint", "errorMessage");
            send.Columns.Add("sendDate", typeof(DateTime));
        }

        public DataTable tblUsers
        {
            get { return Tables["tblUsers"]; }
        }

        public DataTable tblDocs
        {
            get { return Tables["tblDocs"]; }
        }

        public DataTable tblSend
        {
            get { return Tables["tblSend"]; }
        }

        private DataTable AddTable(string name, params string[] columns)
        {
            DataTable table = new DataTable(name);
            Tables.Add(table);
            AddColumns(table, columns);
            return table;
        }

        private static void AddColumns(DataTable table, params string[] columns)
        {
            // Only these string columns get the empty default; columns added with another type
            // keep DBNull as their default.
            foreach (string name in columns)
                table.Columns.Add(name, typeof(string)).DefaultValue = String.Empty;
        }
    }
}
