/*
 * Declares members an implementer provides: begin and end calls, an integer range, text, position
 * updates and a read-only abort flag.
 */
namespace CymeFen
{
    public interface IProgressCallback
    {
        void Begin(int minimum, int maximum);
        void Begin();
        void SetRange(int minimum, int maximum);
        void SetText(string text);
        void StepTo(int val);
        void Increment(int val);
        bool IsAborting { get; }
        void End();
    }
}
