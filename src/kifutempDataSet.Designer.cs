using System.ComponentModel;
using System.Data;
using System.Data.OleDb;

namespace SolteLio
{
    /// <summary>
    /// The data file's one table, kifutable, with the columns that FormBase's grid binds by name.
    /// </summary>
    public class kifutempDataSet : DataSet
    {
        private kifutableDataTable tablekifutable;

        public kifutempDataSet()
        {
            this.tablekifutable = new kifutableDataTable();
            this.Tables.Add(this.tablekifutable);
        }

        public kifutableDataTable kifutable
        {
            get
            {
                return this.tablekifutable;
            }
        }

        public class kifutableDataTable : DataTable
        {
            public kifutableDataTable() : base("kifutable")
            {
                // New rows get negative IDs until the data file numbers them.
                DataColumn columnID = new DataColumn("ID", typeof(int));
                columnID.AutoIncrement = true;
                columnID.AutoIncrementSeed = -1;
                columnID.AutoIncrementStep = -1;
                columnID.AllowDBNull = false;
                columnID.Unique = true;
                DataColumn columncheck = new DataColumn("check", typeof(bool));
                columncheck.DefaultValue = false;
                this.Columns.Add(columnID);
                this.Columns.Add(columncheck);
                this.Columns.Add("atena", typeof(string));
                this.Columns.Add("yomigana", typeof(string));
                this.Columns.Add("naiyou", typeof(string));
                this.Columns.Add("option", typeof(string));
                this.PrimaryKey = new DataColumn[] { columnID };
            }
        }
    }
}

namespace SolteLio.kifutempDataSetTableAdapters
{
    /// <summary>
    /// Reads and writes kifutable in the data file that the kifutempConnectionString setting names.
    /// </summary>
    public class kifutableTableAdapter : Component
    {
        private OleDbDataAdapter _adapter;

        public bool ClearBeforeFill { get; set; }

        private OleDbDataAdapter Adapter
        {
            get
            {
                if (this._adapter == null) {
                    OleDbConnection connection = new OleDbConnection(Properties.Settings.Default.kifutempConnectionString);
                    this._adapter = new OleDbDataAdapter("SELECT ID, [check], atena, yomigana, naiyou, [option] FROM kifutable", connection);
                    new OleDbCommandBuilder(this._adapter);
                }
                return this._adapter;
            }
        }

        public int Fill(kifutempDataSet.kifutableDataTable dataTable)
        {
            if (this.ClearBeforeFill) {
                dataTable.Clear();
            }
            return this.Adapter.Fill(dataTable);
        }

        public int Update(kifutempDataSet.kifutableDataTable dataTable)
        {
            return this.Adapter.Update(dataTable);
        }
    }
}
