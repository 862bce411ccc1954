// Stand-in for System.Speech.Synthesis (only what the kiosk shell calls): there is no speech engine
// here, so a prompt is taken and completed at once without sound.
namespace System.Speech.Synthesis
{
    public class Prompt
    {
        public Prompt(string textToSpeak)
        {
            Text = textToSpeak;
        }

        internal string Text { get; private set; }

        public bool IsCompleted { get; internal set; }
    }

    public sealed class SpeechSynthesizer : IDisposable
    {
        public Prompt SpeakAsync(string textToSpeak)
        {
            if (textToSpeak == null)
                throw new ArgumentNullException("textToSpeak");
            return new Prompt(textToSpeak) { IsCompleted = true };
        }

        public void Dispose()
        {
        }
    }
}
