using System.Data.SqlClient;
using TVAMS.BaseServices.BusinessContext;
using TVAMS.BaseServices.Common;
using TVAMS.BaseServices.Properties;
using TVAMS.Common;
using TVAMS.DataServices.Context;
using TVAMS.EntityServices.DTO.DMS;
using TVAMS.EntityServices.DTO.MediaService;
using TVAMS.EntityServices.DTO.SYS;
namespace TVAMS.PresentationServices.BusinessContext
{
    /// <summary>
    /// Business-logic component for broadcast slots; holds no state and defines no operations
    /// beyond construction.
    /// </summary>
    public class SlotBC
    {
        public SlotBC()
        {
        }
    }
}
