/*
 * View model for one by-minute row (date, timebands, programs, rating, target, market and channel)
 * that is copied to and from ByMinutesDTO field by field. Each property carries a Description
 * attribute naming it. The ObjectModel overrides expose only the ID, because this type has no
 * code.
 */
using System;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.DataMapper;
using TVAMS.BusinessServices.BusinessRuleServices;
using System.ComponentModel;

namespace TVAMS.PresentationServices.ViewObjects
{
    public class ByMinutesModel : ObjectModel
    {
        [Description("ID")]
        public Guid ID { get; set; }

        [Description("Date")]
        public DateTime Date { get; set; }

        [Description("Timebands")]
        public string Timebands { get; set; }

        [Description("Programs")]
        public string Programs { get; set; }

        [Description("Bprograms")]
        public string Bprograms { get; set; }

        [Description("Rtg")]
        public decimal Rtg { get; set; }

        [Description("Target")]
        public string Target { get; set; }

        [Description("Market")]
        public string Market { get; set; }

        [Description("Channel")]
        public string Channel { get; set; }

        public ByMinutesModel()
        {
            // A new row gets a fresh ID and today's date; Target, Market and Channel stay null.
            ID = Guid.NewGuid();
            Date = DateTime.Today;
            Timebands = "";
            Programs = "";
            Bprograms = "";
            Rtg = 0;
        }

        public static ByMinutesModel FromDTO(ByMinutesDTO dto)
        {
            ByMinutesModel model = new ByMinutesModel();
            // Overwrites the constructor's fresh ID, so the model keeps the stored row's identity.
            model.ID = dto.ID;
            model.Date = dto.Date;
            model.Timebands = dto.Timebands;
            model.Programs = dto.Programs;
            model.Bprograms = dto.Bprograms;
            model.Rtg = dto.Rtg;
            model.Target = dto.Target;
            model.Market = dto.Market;
            model.Channel = dto.Channel;
            return model;
        }

        public static ByMinutesDTO ToDTO(ByMinutesModel model)
        {
            // Copies every field back without validation; null strings pass through as null.
            ByMinutesDTO dto = new ByMinutesDTO();
            dto.ID = model.ID;
            dto.Date = model.Date;
            dto.Timebands = model.Timebands;
            dto.Programs = model.Programs;
            dto.Bprograms = model.Bprograms;
            dto.Rtg = model.Rtg;
            dto.Target = model.Target;
            dto.Market = model.Market;
            dto.Channel = model.Channel;
            return dto;
        }

        public override Guid GetID()
        {
            return ID;
        }

        public override void SetID(Guid id)
        {
            ID = id;
        }

        public override string GetCode()
        {
            // Code-based operations throw NotSupportedException for this type, so callers must
            // identify rows by ID.
            throw new NotSupportedException();
        }

        public override void SetCode(string code)
        {
            throw new NotSupportedException();
        }
    }
}
