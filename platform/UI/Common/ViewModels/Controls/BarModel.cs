using System.Collections.ObjectModel;

namespace IS.GTNExpert.UI.Common.ViewModels.Controls
{
    /// <summary>
    /// One tool bar: its commands in order.
    /// </summary>
    public class BarModel
    {
        public BarModel()
        {
            Commands = new ObservableCollection<MyCommand>();
        }

        public ObservableCollection<MyCommand> Commands { get; private set; }
    }
}
