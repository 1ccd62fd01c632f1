// Stand-in for the ReportViewer Web Forms control: no report definition is read. For each data
// source of its LocalReport it renders the rows that the named data source control returns (a
// DataView, as a SqlDataSource gives them), as a plain HTML table headed by the column names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Reporting.WebForms
{
    [ParseChildren(true), PersistChildren(false)]
    public class ReportViewer : WebControl
    {
        private readonly LocalReport localReport;

        public ReportViewer()
        {
            localReport = new LocalReport(this);
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public LocalReport LocalReport
        {
            get { return localReport; }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (IEnumerable rows in localReport.Rows())
            {
                PropertyDescriptorCollection columns = ((ITypedList)rows).GetItemProperties(null);
                writer.Write("<table border=\"1\">");
                WriteRow(writer, "th", columns, null);
                foreach (object row in rows)
                    WriteRow(writer, "td", columns, row);
                writer.Write("</table>");
            }
        }

        private static void WriteRow(HtmlTextWriter writer, string cell, PropertyDescriptorCollection columns, object row)
        {
            writer.Write("<tr>");
            foreach (PropertyDescriptor column in columns)
                writer.Write("<" + cell + ">" + HttpUtility.HtmlEncode(row == null ? column.Name : Convert.ToString(column.GetValue(row))) + "</" + cell + ">");
            writer.Write("</tr>");
        }

        /// <summary>
        /// The data source control of that ID, looked for from this control's naming container up.
        /// </summary>
        internal IDataSource FindDataSource(string id)
        {
            for (Control container = NamingContainer; container != null; container = container.NamingContainer)
            {
                IDataSource dataSource = container.FindControl(id) as IDataSource;
                if (dataSource != null)
                    return dataSource;
            }
            throw new HttpException("The data source '" + id + "' of the report was not found.");
        }
    }

    public class LocalReport
    {
        private readonly ReportViewer owner;
        private readonly ReportDataSourceCollection dataSources = new ReportDataSourceCollection();
        private List<IEnumerable> rows;

        internal LocalReport(ReportViewer owner)
        {
            this.owner = owner;
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ReportDataSourceCollection DataSources
        {
            get { return dataSources; }
        }

        /// <summary>
        /// Reads the rows of every data source again, so the report shows what its query now selects.
        /// </summary>
        public void Refresh()
        {
            rows = new List<IEnumerable>();
            foreach (ReportDataSource dataSource in dataSources)
                owner.FindDataSource(dataSource.DataSourceId).GetView("").Select(
                    DataSourceSelectArguments.Empty, data => { if (data != null) rows.Add(data); });
        }

        internal List<IEnumerable> Rows()
        {
            if (rows == null)
                Refresh();
            return rows;
        }
    }

    public class ReportDataSource
    {
        public string Name { get; set; }

        public string DataSourceId { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }
}
