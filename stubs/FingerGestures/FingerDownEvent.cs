// Stand-in for FingerGestures (touch input package): the event type only.
public class FingerDownEvent
{
}
