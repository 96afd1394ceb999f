namespace AirSuP
{
#if WINDOWS || XBOX
    static class Program
    {
        /// <summary>
        /// Der Haupteinstieg fuer die Anwendung.
        /// </summary>
        static void Main(string[] args)
        {
            using (Spiel game = new Spiel())
            {
                game.Run();
            }
        }
    }
#endif
}
