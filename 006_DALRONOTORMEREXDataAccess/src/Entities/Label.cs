/*
 * Label row pairing a label name with its English text.
 */
namespace DALRONO.TORMEREX.DataAccess.Entities
{
public partial class Label
{
    public int ID { get; set; }
    public string LabelName { get; set; }
    public string English { get; set; }
}
}
