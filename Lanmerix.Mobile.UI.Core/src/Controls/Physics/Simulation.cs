/*
 * Describes a motion over time through position X(t), velocity dX(t) and a finished test. A
 * Tolerance holds the distance, time and velocity thresholds, each 1e-4 by default.
 */
namespace Lanmerix.Mobile.UI.Core.Controls.Physics;

public class Tolerance
{
    const double epsilonDefault = 1e-4;

    public Tolerance()
    {
        Distance = epsilonDefault;
        Time = epsilonDefault;
        Velocity = epsilonDefault;
    }
    public double Distance { get; set; }

    public double Time { get; set; }

    public double Velocity { get; set; }
}

public abstract class Simulation
{
    public Tolerance Tolerance { get; set; }

    public Simulation()
    {
        this.Tolerance = new Tolerance();
    }

    /// <summary>
    /// The reference is stored as given, so later changes to that Tolerance object affect this
    /// simulation.
    /// </summary>
    public Simulation(Tolerance tolerance)
    {
        this.Tolerance = tolerance;
    }

    public abstract double X(double t);

    public abstract double dX(double t);

    public abstract bool IsDone(double t);
}
