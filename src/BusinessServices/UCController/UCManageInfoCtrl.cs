using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;

namespace TVAMS.BusinessServices.UCController
{
    /// <summary>
    /// Stores one kind of DTO in the table named like it without "DTO", one column for each of its
    /// properties. Records of an entity that has a parent point at it through the parent field.
    /// </summary>
    public class UCManageInfoCtrl
    {
        private readonly Type _dtoType;
        private readonly string _table;
        private readonly string _parentField;
        private readonly List<string> _validationErrors = new List<string>();

        public UCManageInfoCtrl(Type dtoType, string parentField = null)
        {
            _dtoType = dtoType;
            _table = dtoType.Name.Substring(0, dtoType.Name.Length - 3);
            _parentField = parentField;
        }

        public Type DTOType { get { return _dtoType; } }

        /// <summary>When set, Search finds only the records of this parent.</summary>
        public Guid ParentID { get; set; }

        public IList<string> ValidationErrors { get { return _validationErrors; } }

        /// <summary>Whether the last successful Save inserted a new record.</summary>
        public bool Inserted { get; private set; }

        public IList<ObjectDTO> GetDTOList()
        {
            return Select("");
        }

        public IList<ObjectDTO> GetDTOListByParentID(Guid id)
        {
            return Select(" WHERE " + _parentField + " = @p0", id);
        }

        /// <summary>Each filter keeps the records whose field contains its value.</summary>
        public IList<ObjectDTO> Search(IList<SearchFilter> filters)
        {
            List<string> where = new List<string>();
            List<object> values = new List<object>();
            if (ParentID != Guid.Empty && _parentField != null)
            {
                where.Add(_parentField + " = @p0");
                values.Add(ParentID);
            }
            foreach (SearchFilter filter in filters)
            {
                where.Add("[" + Field(filter.FieldName).Name + "] LIKE @p" + values.Count);
                values.Add("%" + filter.Value + "%");
            }
            return Select(where.Count == 0 ? "" : " WHERE " + string.Join(" AND ", where), values.ToArray());
        }

        public ObjectDTO GetByID(Guid id)
        {
            return Select(" WHERE ID = @p0", id).FirstOrDefault();
        }

        public ObjectDTO GetByCode(string code)
        {
            return Select(" WHERE Code = @p0 COLLATE NOCASE", code).FirstOrDefault();
        }

        /// <summary>"[Code] Name" of the record with that code; empty when there is none.</summary>
        public string GetFullCode(string text)
        {
            CodeNameDTO dto = GetByCode(text) as CodeNameDTO;
            return dto == null ? "" : "[" + dto.Code + "] " + dto.Name;
        }

        /// <summary>
        /// Inserts a new record or updates the one with the same ID. A record that has a Code is
        /// refused with an empty Code or with the Code of another record.
        /// </summary>
        public virtual bool Save(ObjectDTO dto)
        {
            _validationErrors.Clear();
            PropertyInfo codeField = _dtoType.GetProperty("Code");
            if (codeField != null)
            {
                string code = (string)codeField.GetValue(dto, null);
                if (string.IsNullOrEmpty(code))
                    _validationErrors.Add("Mã không được để trống");
                else if (Database.Query("SELECT ID FROM " + _table + " WHERE Code = @p0 COLLATE NOCASE AND ID <> @p1", code, dto.ID).Rows.Count > 0)
                    _validationErrors.Add("Mã " + code + " đã được dùng");
                if (_validationErrors.Count > 0)
                    return false;
            }
            PropertyInfo[] fields = _dtoType.GetProperties();
            object[] values = fields.Select(f => f.GetValue(dto, null)).ToArray();
            Inserted = GetByID(dto.ID) == null;
            if (Inserted)
                Database.Execute(string.Format("INSERT INTO {0} ({1}) VALUES ({2})", _table,
                    string.Join(", ", fields.Select(f => "[" + f.Name + "]")),
                    string.Join(", ", fields.Select((f, i) => "@p" + i))), values);
            else
                Database.Execute(string.Format("UPDATE {0} SET {1} WHERE ID = @p{2}", _table,
                    string.Join(", ", fields.Select((f, i) => "[" + f.Name + "] = @p" + i)), fields.Length),
                    values.Concat(new object[] { dto.ID }).ToArray());
            Audit.Write(dto.ID, Inserted ? "Thêm" : "Sửa");
            return true;
        }

        public virtual bool Delete(Guid id)
        {
            _validationErrors.Clear();
            if (Database.Execute("DELETE FROM " + _table + " WHERE ID = @p0", id) == 0)
            {
                _validationErrors.Add("Không tìm thấy bản ghi " + id);
                return false;
            }
            Audit.Write(id, "Xóa");
            return true;
        }

        private PropertyInfo Field(string name)
        {
            PropertyInfo field = _dtoType.GetProperty(name);
            if (field == null)
                throw new ArgumentException(_table + " has no field " + name);
            return field;
        }

        private IList<ObjectDTO> Select(string where, params object[] values)
        {
            List<ObjectDTO> list = new List<ObjectDTO>();
            foreach (DataRow row in Database.Query("SELECT * FROM " + _table + where + " ORDER BY rowid", values).Rows)
            {
                ObjectDTO dto = (ObjectDTO)Activator.CreateInstance(_dtoType);
                foreach (PropertyInfo field in _dtoType.GetProperties())
                    field.SetValue(dto, Database.FromDb(row[field.Name], field.PropertyType), null);
                list.Add(dto);
            }
            return list;
        }
    }
}
