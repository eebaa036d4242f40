/*
 * Models a scroll whose velocity decays exponentially as v·drag^t, with position given by its
 * integral. With drag below 1, the position approaches FinalX = x − v/ln(drag), and IsDone reports
 * when the speed falls under the tolerance.
 */
using System;

namespace Lanmerix.Mobile.UI.Core.Controls.Physics;

public class ScrollSimulation : Simulation
{
    readonly double drag;
    readonly double dragLog;
    readonly double x;
    readonly double v;

    public ScrollSimulation(double dragCoefficient, double position, double velocity) : this(dragCoefficient, position, velocity, new Tolerance())
    {
    }


    public ScrollSimulation(double dragCoefficient, double position, double velocity, Tolerance tolerance)
            : base(tolerance)
    {
        drag = dragCoefficient;
        dragLog = Math.Log(drag);
        x = position;
        v = velocity;
    }

    public static ScrollSimulation Through(double startX, double endX, double startV, double endV)
    {
        return new ScrollSimulation(DragFor(startX, endX, startV, endV), startX, startV);
    }
    public override double X(double t) => x + v * Math.Pow(drag, t) / dragLog - v / dragLog;
    public override double dX(double t) => v * Math.Pow(drag, t);
    public override bool IsDone(double t) => Math.Abs(dX(t)) < Tolerance.Velocity;
    public double FinalX => x - v / dragLog;


    /// <summary>
    /// Picks drag so that velocity falls linearly with distance, since dX/dx equals ln(drag). For
    /// example, start at position 0 with speed 100 and end at 50 with speed 0: e^(100/−50) = e^−2.
    /// </summary>
    public static double DragFor(double startX, double endX, double startV, double endV) => Math.Pow(Math.E, (startV - endV) / (startX - endX));

    public double TimeAtX(double xvalue)
    {
        if (Math.Abs(xvalue - x) < double.Epsilon)
            return 0.0;
        // The target is never reached if there is no velocity, if it lies behind the start, or if
        // it lies beyond FinalX. In those cases double.MaxValue is returned.
        if (Math.Abs(v) < double.Epsilon || (v > 0.0 ? xvalue < x || xvalue > FinalX : xvalue > x || xvalue < FinalX))
            return double.MaxValue;
        // Solves x + v(drag^t − 1)/ln(drag) = xvalue for t.
        return Math.Log((dragLog * (xvalue - x) / v + 1.0)) / dragLog;
    }
}
