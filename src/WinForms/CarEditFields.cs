using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.DAL.NSI;
using IS.GTNExpert.UI.Common.WinControls;

namespace IS.GTNExpert.UI.Stealing.WinForms
{
    /// <summary>
    /// The vehicle's fields shared by the theft and the vehicle-restriction edit forms (both
    /// records carry the same car, document and owner properties): the plate with its mask
    /// switch, the mark chosen from the marks, colour, numbers, PSM, SVR and ownership document.
    /// </summary>
    internal class CarEditFields
    {
        public readonly TextEdit teGrz = new TextEdit();
        public readonly ComboBoxEdit cbMark = new ComboBoxEdit();
        public readonly ComboBoxEdit cbColor = new ComboBoxEdit();
        private List<Mark> _marks = new List<Mark>();

        public void Add(EditFormLayout layout, BindingSource model, BindingSource viewModel)
        {
            layout.Add("Гос. рег. знак", teGrz, model, "GrzNumber");
            layout.Add("Нестандартный знак", new CheckEdit(), viewModel, "NotStandartGrz");
            layout.Add("Дата регистрации", new CurrentDateEdit(), model, "GrzDateRegistration");
            layout.Add("Марка", cbMark);
            layout.Add("Наименование", new TextEdit(), model, "CarName");
            layout.Add("Цвет", cbColor);
            cbColor.DataBindings.Add(new Binding("Text", model, "Color", true));
            layout.Add("VIN", new TextEdit(), model, "VIN");
            layout.Add("Год выпуска", new TextEdit(), model, "IssueYear").DataBindings[0].NullValue = "";
            layout.Add("Зав. №", new TextEdit(), model, "WorkNumber");
            layout.Add("№ двиг.", new TextEdit(), model, "EngineNumber");
            layout.Add("№ КПП", new TextEdit(), model, "TransmissionNumber");
            layout.Add("№ осн. моста", new TextEdit(), model, "MainAxleNumber");
            layout.Add("№ доп. мостов", new TextEdit(), model, "OtherAxleNumber");
            layout.NewRow();
            layout.Add("ПСМ серия", new TextEdit(), model, "PsmSerie");
            layout.Add("ПСМ номер", new TextEdit(), model, "PsmNumber").DataBindings[0].NullValue = "";
            layout.Add("ПСМ дата выдачи", new CurrentDateEdit(), model, "PsmIssueDate");
            layout.Add("ПСМ кем выдан", new TextEdit(), model, "PsmIssued");
            layout.Add("СВР серия", new TextEdit(), model, "SvrSerie");
            layout.Add("СВР номер", new TextEdit(), model, "SvrNumber").DataBindings[0].NullValue = "";
            layout.Add("СВР дата выдачи", new CurrentDateEdit(), model, "SvrIssueDate");
            layout.Add("СВР кем выдан", new TextEdit(), model, "SvrIssued");
            layout.Add("Док. на право собств.", new TextEdit(), model, "OwnershipDocumentNumber");
            layout.Add("Дата выдачи док.", new CurrentDateEdit(), model, "OwnershipDocumentIssueDate");
            layout.Add("Кем выдан док.", new TextEdit(), model, "OwnershipDocumentIssued", 2);
            layout.Add("Владелец", new TextEdit(), model, "OwnerName");
            layout.Add("Адрес владельца", new TextEdit(), model, "OwnerAddress");
        }

        /// <summary>
        /// Fills the mark and colour lists; choosing a mark hands the Mark entity to the view
        /// model, which fills the mark and car name of the record.
        /// </summary>
        public void LoadLists(string currentMark, System.Action<Mark> setMark, System.Collections.IEnumerable colors)
        {
            using (var unitOfWork = new UnitOfWork(false))
            {
                _marks = new MarkDAO(unitOfWork).GetAll().OrderBy(x => x.Name).ToList();
            }
            cbMark.Properties.Items.BeginUpdate();
            foreach (var mark in _marks)
                cbMark.Properties.Items.Add(mark.Name);
            cbMark.Properties.Items.EndUpdate();
            // The record's mark is shown as it is stored; only a choice made afterwards reaches the view model.
            cbMark.Text = currentMark;
            cbMark.SelectedIndexChanged += (s, e) =>
            {
                if (cbMark.SelectedIndex >= 0 && cbMark.SelectedIndex < _marks.Count)
                    setMark(_marks[cbMark.SelectedIndex]);
            };
            if (colors != null)
                foreach (var color in colors)
                    cbColor.Properties.Items.Add(color.ToString());
        }

        public void SetMaskToGrz()
        {
            teGrz.Properties.Mask.MaskType = MaskType.RegEx;
            teGrz.Properties.Mask.EditMask = Car.GrzMask;
        }

        public void DeleteMaskFromGrz()
        {
            teGrz.Properties.Mask.MaskType = MaskType.None;
            teGrz.Properties.Mask.EditMask = "";
        }
    }
}
