public enum ShareType
{
    Native,
	Facebook,
	Twitter,
	Whatsapp
};
