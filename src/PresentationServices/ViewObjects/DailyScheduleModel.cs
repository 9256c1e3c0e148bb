/*
 * Represents one day's schedule for a channel and converts it to and from DailyScheduleDTO. The
 * DTO's numeric status is shown as a label from a shared table. Each label begins with its own
 * index digit, and ToDTO reads that digit back. FromDTO looks the channel up by ID to build a
 * display code, and ToDTO looks it up again by the code part.
 */
using System;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using System.ComponentModel;
using BusinessRuleServices = TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.UTIL;


namespace TVAMS.PresentationServices.ViewObjects
{
    public class DailyScheduleModel : ObjectModel
    {
        //0: Chưa sắp
        //1: Đã sắp
        //2: Đã phát sóng
        //3: Đang sắp lịch
        protected static string[] _statusDictionary
            = {"0-Chưa sắp lịch",
			"1-Đã sắp lịch",
			"2-Đã phát sóng", "3-Đang sắp lịch"};

        #region Properties

        [Description("ID")]
        public Guid ID { get; set; }
        [Description("Kênh")]
        public String ChanelCode { get; set; }
        [Description("Ngày phát sóng")]
        public DateTime Date { get; set; }
        [Description("Thứ")]
        public String VNDay { get; set; }
        [Description("Trạng thái")]
        public String Status { get; set; }
        [Description("Ghi chú")]
        public String Description { get; set; }
        [Description("Số spot")]
        public Int32 TotalSpot { get; set; }
        [Description("Tổng TL")]
        public Int32 TotalDuration { get; set; }

        /// <summary>
        /// Returns the shared array itself, so editing an entry changes the labels used by every
        /// model and by FromDTO and ToDTO.
        /// </summary>
        public static string[] GetStatusDictionary()
        {
            return _statusDictionary;
        } 
        #endregion

        #region hàm khởi tạo
        /// <summary>
        /// VNDay is derived from Date only here and in FromDTO; setting Date later leaves VNDay
        /// unchanged.
        /// </summary>
        public DailyScheduleModel()
        {
            ID = Guid.NewGuid();
            ChanelCode = "";
            Date = DateTime.Today;
            VNDay = DateTimeUtil.GetVNDay(Date);
            Status = _statusDictionary[0];
            Description = "";
            TotalSpot = 0;
            TotalDuration = 0;
        }
        #endregion

        #region DTO, DataRow
        public static DailyScheduleModel FromDTO(DailyScheduleDTO dto)
        {
            DailyScheduleModel model = new DailyScheduleModel();
            model.ID = dto.ID;

            // When no channel matches the ID, ChanelCode keeps the empty string set by the
            // constructor.
            ChanelDTO chanel = BusinessRuleServices.Chanel.GetChanelByID(dto.ChanelID);
            if (chanel != null)
            {
                model.ChanelCode = ObjectModel.ToCode(chanel.Code, chanel.Name);
            }
            model.Date = dto.Date;
            model.VNDay = DateTimeUtil.GetVNDay(model.Date);

            // For example, a dto.Status of 2 selects the label that starts with '2', while 4 or -1
            // throws before the remaining fields are copied.
            if (dto.Status < 0 || dto.Status >= _statusDictionary.Length)
            {
                throw new Exception("Can't find correct value of DailySchedule's Status");
            }

            model.Status = _statusDictionary[dto.Status];
            model.Description = dto.Description;
            model.TotalSpot = dto.TotalSpot;
            model.TotalDuration = dto.TotalDuration;
            return model;
        }

        public static DailyScheduleDTO ToDTO(DailyScheduleModel model)
        {
            DailyScheduleDTO dto = new DailyScheduleDTO();
            dto.ID = model.ID;
            // If no channel matches the code, ChanelID keeps the DTO's default value.
            ChanelDTO chanel = BusinessRuleServices.Chanel.GetChanelByCode(GetCodeFrom(model.ChanelCode));
            if (chanel != null)
            {
                dto.ChanelID = chanel.ID;
            }
            dto.Date = model.Date;
            // Reads the label's leading digit back as the code. Each label must start with its own
            // index as a single digit, and an empty Status throws.
            dto.Status = model.Status[0] - '0';

            dto.Description = model.Description;
            dto.TotalSpot = model.TotalSpot;
            dto.TotalDuration = model.TotalDuration;

            return dto;
        }

        #endregion

        public override Guid GetID()
        {
            return ID;
        }

        public override void SetID(Guid id)
        {
            this.ID = id;
        }

        /// <summary>
        /// Both code accessors throw NotSupportedException, so callers identify this model only
        /// through GetID and SetID.
        /// </summary>
        public override string GetCode()
        {
            throw new NotSupportedException();
        }

        public override void SetCode(string code)
        {
            throw new NotSupportedException();
        }
    }
}
