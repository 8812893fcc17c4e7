using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace IS.GTNExpert.UI.Common.ViewModels
{
    /// <summary>
    /// A tool-bar command: a caption, its glyphs, the action and whether the user may run it.
    /// </summary>
    public class MyCommand
    {
        private readonly Action _execute;

        public MyCommand(Action execute, bool canExecute = true)
        {
            _execute = execute;
            CanExecute = canExecute;
        }

        public string Caption { get; set; }
        public Image LargeGlyph { get; set; }
        public Image SmallGlyph { get; set; }
        public bool CanExecute { get; set; }

        public void Execute()
        {
            if (CanExecute && _execute != null)
                _execute();
        }
    }

    public enum MyParentCommandType
    {
        DefaultParentCommand,
        OnlyTwoWay,
        AddItemCommand,
        Edit,
        Open,
        Load
    }

    /// <summary>
    /// A command of the data forms' standard kinds (add, edit, open...).
    /// </summary>
    public class MyParentCommand : MyCommand
    {
        public MyParentCommand(MyParentCommandType type, Action execute, bool canExecute = true)
            : base(execute, canExecute)
        {
            Type = type;
        }

        public MyParentCommandType Type { get; private set; }
    }

    /// <summary>
    /// A drop-down of commands on the tool bar.
    /// </summary>
    public class MyGroupCommand : MyCommand
    {
        public MyGroupCommand()
            : base(null)
        {
            Commands = new ObservableCollection<MyCommand>();
        }

        public ObservableCollection<MyCommand> Commands { get; private set; }
    }
}
