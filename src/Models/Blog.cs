namespace RennoVex.Models
{
    /// <summary>
    /// Named by other classes only; no job reads or stores it, so it stays outside the EF model.
    /// </summary>
    public partial class Blog
    {
    }
}
