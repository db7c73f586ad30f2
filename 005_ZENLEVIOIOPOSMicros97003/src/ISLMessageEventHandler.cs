namespace ZENLEVIO.IO.POS.Micros9700_3
{
	public delegate void ISLMessageEventHandler(object sender,ISLMessageEventArgs e);
}
