/*
 * A drop-down-only combo box that lists the serial ports sorted by name. The list is rebuilt each
 * time it opens, so ports attached later appear. The previous choice is restored by setting Text
 * to its name; with no previous choice the first port is picked. CodedText puts the Win32 \\.\
 * device prefix in front of the chosen name.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace RenbeLor {
    class ComPortCombo : ComboBox {
        public ComPortCombo() {
            DropDownStyle = ComboBoxStyle.DropDownList;
            DropDown += OnDropDown;
            UpdateComList();
        }
        void OnDropDown(object sender, EventArgs e) {
            UpdateComList();
        }
        void UpdateComList() {
            string selected;
            if(SelectedItem != null) {
                selected = SelectedItem.ToString();
            } else {
                selected = null;
            }

            List<string> names=new List<string>();
            foreach(string name in SerialPort.GetPortNames()) {
                names.Add(name);
            }
            names.Sort();

            Items.Clear();
            Items.AddRange(names.ToArray());

            if(selected!=null) {
                Text = selected;
            } else if(Items.Count>0) {
                SelectedIndex=0;
            } else {
                SelectedIndex=-1;
            }
        }
        public string CodedText {
            get {
                // Example: COM12 becomes \\.\COM12.
                return @"\\.\"+Text;
            }
        }
    }
}
