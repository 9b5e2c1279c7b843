namespace FitPro
{
    /// <summary>
    /// The pass limits of one daily check (N99 or N95 set), as the settings dialog stores them.
    /// FrmFtDailyCheckMultiple assigns every field of a local copy, so this stays a struct.
    /// </summary>
    public struct DailyCheckParameters
    {
        public int MinParticlePassLevel;
        public int ZeroCountPassLevel;
        public int MaxFFPassLevel;
        public bool N95Enabled;
        public decimal MinFFLowLimit;
        public decimal MinFFHighLimit;
        public decimal ClassifierLimit;
        public int HighConcLimit;
    }
}
