/*
 * Typed list of step-up requests, tied by its attribute to the "step_up_request" key.
 */
namespace Lanmerix.Mobile.Common.Domain.ECommerce;

using System.Collections.Generic;
using Network;

[MagicBoxEmbeddedHalKeyName("step_up_request", MagicBoxEmbeddedHalKeyNameAttribute.SerialisationModeType.Normal)]
public class StepUpRequestList : List<StepUpRequest>
{
}
