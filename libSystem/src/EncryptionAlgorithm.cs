namespace libSystem
{
	public enum EncryptionAlgorithm
	{
		Rijndael
	}
}
