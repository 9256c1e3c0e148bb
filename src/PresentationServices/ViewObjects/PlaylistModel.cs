/*
 * View model for one playlist entry (file, on-air, in and out points, duration, note and date)
 * that is copied to and from PlaylistDTO field by field. The time fields are plain strings and are
 * neither parsed nor checked. The ObjectModel overrides expose only the ID, because this type has
 * no code.
 */
using System;
using System.ComponentModel;
using TVAMS.BusinessServices.BusinessRuleServices;
using TVAMS.DataTranslationServices.DataTranslationObjects;
using TVAMS.DataMapper;


namespace TVAMS.PresentationServices.ViewObjects
{
    public class PlaylistModel : ObjectModel
    {
        [Description("ID")]
        public Guid ID { get; set; }

        [Description("FileName")]
        public string FileName { get; set; }

        [Description("OnAir")]
        public string OnAir { get; set; }

        [Description("In")]
        public string In { get; set; }

        [Description("Out")]
        public string Out { get; set; }

        [Description("Duration")]
        public string Duration { get; set; }

        [Description("Note")]
        public string Note { get; set; }

        [Description("DatePlaylist")]
        public DateTime DatePlaylist { get; set; }

        public PlaylistModel()
        {
            // A new entry gets a fresh ID, empty strings rather than nulls, and today's date.
            ID = Guid.NewGuid();
            FileName = "";
            OnAir = "";
            In = "";
            Out = "";
            Duration = "";
            Note = "";
            DatePlaylist = DateTime.Today;
        }

        public static PlaylistModel FromDTO(PlaylistDTO playlistDTO)
        {
            PlaylistModel model = new PlaylistModel();
            // Replaces the constructor's fresh ID, so the model keeps the stored entry's identity.
            model.ID = playlistDTO.ID;
            model.FileName = playlistDTO.FileName;
            model.OnAir = playlistDTO.OnAir;
            model.In = playlistDTO.In;
            model.Out = playlistDTO.Out;
            model.Duration = playlistDTO.Duration;
            model.Note = playlistDTO.Note;
            // The DTO spells this property DatePlayList, while the model uses DatePlaylist.
            model.DatePlaylist = playlistDTO.DatePlayList;


            return model;
        }

        public static PlaylistDTO ToDTO(PlaylistModel playlistModel)
        {
            PlaylistDTO dto = new PlaylistDTO();
            // Copies every field back unchanged, including the ID, so the DTO carries the model's
            // identity.
            dto.ID = playlistModel.ID;
            dto.FileName = playlistModel.FileName;
            dto.OnAir = playlistModel.OnAir;
            dto.In = playlistModel.In;
            dto.Out = playlistModel.Out;
            dto.Duration = playlistModel.Duration;
            dto.Note = playlistModel.Note;
            dto.DatePlayList = playlistModel.DatePlaylist;
            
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
            // identify entries by ID.
            throw new NotSupportedException();
        }

        public override void SetCode(string code)
        {
            throw new NotSupportedException();
        }

    }
}
