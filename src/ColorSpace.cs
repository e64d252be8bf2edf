/*
 * Defines ColorSpace: seventeen names whose implicit values run from 0 (CIELab) to 16 (Pantone).
 */
namespace Com.HP.HPXML.Mapper
{
	public enum ColorSpace
	{
		CIELab,
		CIEXYZ,
		GrayAdditive,
		GraySubtractive,
		hpRGB,
		sRGB,
		AdobeRGB98,
		ProPhotoRGB,
		SWOPCMYK,
		EUROCMYK,
		DICCMYK,
		TOYOCMYK,
		dCMYK,
		dRGB,
		dCMY,
		YCbCr,
		Pantone
	}
}
