/*
 * Plain data holder pairing a colour with an integer value.
 */
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Model
{
  public class SegmentViewModel
  {
    public Colour Color { get; set; }
    public int Value { get; set; }
  }
}
