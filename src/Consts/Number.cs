namespace LanroVel.Consts
{
    public static class Number
    {
        public const ushort MODEL_TEMPERATURE = 0xD008;
    }
}
