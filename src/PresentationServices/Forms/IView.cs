namespace TVAMS.PresentationServices.Forms
{
    /// <summary>A screen of the program.</summary>
    public interface IView
    {
    }
}
