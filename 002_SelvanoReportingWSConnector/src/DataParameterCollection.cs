using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.ReportingServices.DataProcessing;

namespace Selvano.Reporting.WSConnector
{
    /// <summary>
    /// The parameters of a command.
    /// </summary>
    public class DataParameterCollection : List<IDataParameter>, IDataParameterCollection
    {
        public DataParameterCollection()
        {
        }

        /// <summary>
        /// One parameter per distinct name, in the order the names first appear.
        /// </summary>
        public DataParameterCollection(ReadOnlyCollection<string> names)
        {
            AddRange(names.Distinct().Select(name => new DataParameter { ParameterName = name }));
        }

        int IDataParameterCollection.Add(IDataParameter parameter)
        {
            Add(parameter);
            return Count - 1;
        }
    }
}
