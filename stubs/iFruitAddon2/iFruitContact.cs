// Stand-in for iFruitAddon2's iFruitContact: a named entry in the phone's contact list whose Answered event is
// raised, with the contact itself, when the player's call to it connects (see CustomiFruit).
namespace iFruitAddon2
{
    public delegate void ContactAnsweredEvent(iFruitContact contact);

    public class iFruitContact
    {
        public iFruitContact(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public event ContactAnsweredEvent Answered;

        internal void OnAnswered()
        {
            ContactAnsweredEvent handler = Answered;
            if (handler != null)
            {
                handler(this);
            }
        }
    }
}
