/*
 * Abstract base for view models, with helpers for the combined "[code] name" display string that
 * ToCode builds and that GetCodeFrom and GetNameFrom split apart.
 */
using System;
using System.Linq;
using TVAMS.DataMapper;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.PresentationServices.ViewObjects
{
    public abstract class ObjectModel
    {
        public abstract Guid GetID();
        public abstract void SetID(Guid id);

        public abstract string GetCode();
        public abstract void SetCode(string code);

        public static string GetCodeFrom(string str)
        {
            if (str == null) return "";
            if (!str.Contains('[')) return str;
            if (str != null && str.Length > 1)
            {
                // For example, "[C01] Main" splits into "", "C01" and " Main", so the code is
                // "C01".
                string[] temp = str.Split(new char[] { '[', ']'});
                if (temp.Length > 1)
                    return temp[1];
            }
            return "";
        }

        public static string GetNameFrom(string str)
        {
            if (str == null) return "";
            if (!str.Contains('[')) return str;
            if (str != null && str.Length > 1)
            {
                // Splitting "[C01] Main" on ']' gives " Main" at index 1, and Substring(1) drops
                // the space that ToCode inserts.
                return str.Split(new char[] { ']' })[1].Substring(1);
            }
            return "";
        }

        public static string ToCode(string code, string name)
        {
            return "[" + code + "] " + name;
        }
    }
}
