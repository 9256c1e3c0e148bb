/*
 * Snapshots a Windows Forms control into a serializable object: its type name, its namespace and
 * the current value of each property whose type is serializable, keyed by property name. A
 * clipboard data format named after this class's full type name is registered once, in the static
 * constructor, and is exposed through Format.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;

namespace CtrlCloneTst
{
    /// <summary>
    /// Control Behavior
    /// </summary>
    [Serializable]
    public class CBFormCtrl
    {
        private static DataFormats.Format format;

        static CBFormCtrl()
        {
            // GetFormat registers the name if it is new, so the format exists before any instance
            // is created.
            format = DataFormats.GetFormat(typeof(CBFormCtrl).FullName);
        }

        public static DataFormats.Format Format
        {
            get { return format; }
        }

        private string ctrlName;

        public string CtrlName
        {
            get { return ctrlName; }
            set { ctrlName = value; }
        }

        private string partialName;

        public string PartialName
        {
            get { return partialName; }
            set { partialName = value; }
        }

        public CBFormCtrl() { }

        public CBFormCtrl(Control ctrl)
        {
            CtrlName = ctrl.GetType().Name;
            PartialName = ctrl.GetType().Namespace;
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(ctrl);
            
            // If a property's getter throws, or its name is already in the table (Hashtable.Add
            // rejects duplicates), the error is written to the trace and that property is skipped,
            // so one bad property does not abort the snapshot.
            foreach(PropertyDescriptor pd in pdc)
            {
                try
                {
                    if (pd.PropertyType.IsSerializable)
                    {
                        propertyList.Add(pd.Name, pd.GetValue(ctrl));
                    }
                }
                catch (Exception exp)
                {
                    Trace.WriteLine(exp.Message);
                }
            }
        }

        /// <summary>
        /// Initialised before any constructor body runs, even though it is declared after the
        /// constructors.
        /// </summary>
        private Hashtable propertyList = new Hashtable();

        public Hashtable PropertyList
        {
            get { return propertyList; }
        }
    }
}
