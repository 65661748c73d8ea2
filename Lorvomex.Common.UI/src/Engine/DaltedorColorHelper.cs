/*
 * Converts colors between System.Drawing RGB, a 0..1 HSL class and 0..255 integer RGB/HSV structs,
 * and derives adjusted colors from them. Each Set/Modify method follows the same path: RGB_to_HSL
 * reads hue, saturation and lightness from the Color, one component is replaced or multiplied, the
 * HSL setter clamps it to 0..1, and HSL_to_RGB rebuilds an opaque Color. RGBtoHSV and HSVtoRGB are
 * a separate pair working on the structs, whose components are all clamped to 0..255, with hue
 * scaled so 255 stands for a full turn; HSVtoColor chains HSVtoRGB into a Color.
 */
using System;
using System.Drawing;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Engine
{
  /// <summary>
  /// Provides members that may be used when changing color properties.
  /// </summary>
  [Obsolete( "Proszę nie używać tej klasy. Kontrolka jest kolorowana skórką DevExpress." )]
  [ObsoleteFrom( "15.0.990.0" )]
  public class DaltedorColorHelper
  {

    #region DaltedorHSL struct

    /// <summary>
    /// HSL color space representation.
    /// </summary>
    public class DaltedorHSL
    {
      #region Private interface

      /// <summary>
      /// Components are kept within 0..1 by the setters, which assign and then clamp, so
      /// out-of-range input saturates instead of throwing.
      /// </summary>
      private double _h;
      private double _s;
      private double _l;

      #endregion

      #region Public interface

      /// <summary>
      /// default constructor value
      /// </summary>
      public DaltedorHSL()
      {
        _h = 0;
        _s = 0;
        _l = 0;
      }

      /// <summary>
      /// Hue component of color in HSL space (0-1)
      /// </summary>
      public double H
      {
        get { return _h; }
        set
        {
          _h = value;
          // Clamping example: 1.3 is stored as 1 and -0.2 as 0; NaN fails both comparisons and is
          // kept as is.
          _h = _h > 1 ? 1 : _h < 0 ? 0 : _h;
        }
      }

      /// <summary>
      /// Saturation component of color in HSL space (0-1)
      /// </summary>
      public double S
      {
        get { return _s; }
        set
        {
          _s = value;
          _s = _s > 1 ? 1 : _s < 0 ? 0 : _s;
        }
      }

      /// <summary>
      /// Lightness component of color in HSL space (0-1)
      /// </summary>
      public double L
      {
        get { return _l; }
        set
        {
          _l = value;
          _l = _l > 1 ? 1 : _l < 0 ? 0 : _l;
        }
      }

      #endregion
    }

    #endregion

    #region DaltedorHSL operation

    /// <summary>
    /// Replaces lightness outright, so 0 gives black and 1 gives white whatever the hue, since
    /// HSL_to_RGB then makes every channel equal to L.
    /// </summary>
    public static Color SetBrightness( Color c,
                                       double brightness )
    {
      DaltedorColorHelper.DaltedorHSL hsl = RGB_to_HSL( c );
      hsl.L = brightness;
      return HSL_to_RGB( hsl );
    }

    /// <summary>
    /// Scales lightness by the factor; for example L 0.4 with factor 1.5 gives 0.6, while a product
    /// above 1 is clamped to 1 by the L setter.
    /// </summary>
    public static Color ModifyBrightness( Color c,
                                          double brightness )
    {
      DaltedorColorHelper.DaltedorHSL hsl = RGB_to_HSL( c );
      hsl.L = hsl.L * brightness;
      return HSL_to_RGB( hsl );
    }

    public static Color SetSaturation( Color c,
                                       double Saturation )
    {
      DaltedorColorHelper.DaltedorHSL hsl = RGB_to_HSL( c );
      hsl.S = Saturation;
      return HSL_to_RGB( hsl );
    }

    /// <summary>
    /// Multiplies saturation; a factor of 0 turns any color into the gray of its lightness, because
    /// HSL_to_RGB then copies L into all three channels.
    /// </summary>
    public static Color ModifySaturation( Color c,
                                          double Saturation )
    {
      DaltedorColorHelper.DaltedorHSL hsl = RGB_to_HSL( c );
      hsl.S = hsl.S * Saturation;
      return HSL_to_RGB( hsl );
    }

    public static Color SetHue( Color c,
                                double Hue )
    {
      DaltedorColorHelper.DaltedorHSL hsl = RGB_to_HSL( c );
      hsl.H = Hue;
      return HSL_to_RGB( hsl );
    }

    /// <summary>
    /// Hue is on a 0..1 scale, so the factor scales the position on the wheel rather than adding an
    /// angle: green (H 1/3) times 2 gives blue (H 2/3), and any product above 1 is clamped to 1,
    /// which is red again.
    /// </summary>
    public static Color ModifyHue( Color c,
                                   double Hue )
    {
      DaltedorColorHelper.DaltedorHSL hsl = RGB_to_HSL( c );
      hsl.H = hsl.H * Hue;
      return HSL_to_RGB( hsl );
    }

    /// <summary>
    /// get Color from HSL color
    /// </summary>
    /// <param name="hsl"></param>
    /// <returns></returns>
    public static Color HSL_to_RGB( DaltedorHSL hsl )
    {
      double R = 0;
      double G = 0;
      double B = 0;
      // Zero lightness short-circuits to black and zero saturation to gray. Worked case H 0, S 1,
      // L 0.5: temp2 is 1 and temp1 is 0, the hue offsets are 1/3, 0 and -1/3 (wrapped to 2/3),
      // giving channels 1, 0, 0, that is (255, 0, 0).
      if( hsl.L == 0 )
      {
        R = G = B = 0;
      }
      else if( hsl.S == 0 )
      {
        B = G = R = hsl.L;
      }
      else
      {
        double temp2;
        double[] temp3 = new double[3];
        double[] clr = new double[3];
        // temp2 is the highest channel value and temp1 = 2L - temp2 the lowest; every channel ends
        // up between them.
        if( hsl.L <= 0.5 )
          temp2 = hsl.L * ( 1 + hsl.S );
        else
          temp2 = hsl.L + hsl.S - ( hsl.L * hsl.S );
        double temp1 = 2 * hsl.L - temp2;
        // Red, green and blue sample the hue a third of a turn ahead, at, and a third behind the
        // given hue.
        temp3[0] = hsl.H + 1.0 / 3.0;
        temp3[1] = hsl.H;
        temp3[2] = hsl.H - 1.0 / 3.0;

        for( int i = 0; i < 3; i++ )
        {
          // One wrap back into 0..1 is enough because H is clamped to 0..1 and the shift is at
          // most a third.
          if( temp3[i] < 0 )
            temp3[i] += 1.0f;
          if( temp3[i] > 1 )
            temp3[i] -= 1.0f;

          // The four bands are a rising ramp below 1/6, the top value up to 1/2, a falling ramp up
          // to 2/3 and the floor beyond.
          if( 6 * temp3[i] < 1 )
            clr[i] = temp1 + ( temp2 - temp1 ) * temp3[i] * 6;
          else if( 2 * temp3[i] < 1 )
            clr[i] = temp2;
          else if( 3 * temp3[i] < 2 )
            clr[i] = ( temp1 + ( temp2 - temp1 ) * ( ( 2.0 / 3.0 ) - temp3[i] ) * 6 );
          else
            clr[i] = temp1;

        }
        R = clr[0];
        G = clr[1];
        B = clr[2];
      }
      // Channels are truncated, not rounded, so a 0.5 gray becomes 127; the three-argument
      // FromArgb makes alpha 255, so the source alpha does not survive any Set/Modify method.
      return Color.FromArgb( (int)( 255 * R ), (int)( 255 * G ), (int)( 255 * B ) );
    }

    /// <summary>
    /// get HSLColor from Color's
    /// </summary>
    /// <param name="c"></param>
    /// <returns></returns>
    public static DaltedorHSL RGB_to_HSL( Color c )
    {
      DaltedorHSL hsl = new DaltedorHSL();
      // GetHue returns degrees 0..360, so dividing by 360 maps it into the 0..1 range DaltedorHSL
      // expects.
      hsl.H = c.GetHue() / 360;
      // GetBrightness yields the HSL lightness, the mean of the largest and smallest channel,
      // which is the L that HSL_to_RGB expects.
      hsl.L = c.GetBrightness();
      hsl.S = c.GetSaturation();
      return hsl;
    }

    public struct RGB
    {
      private int red;
      private int green;
      private int blue;

      public RGB( int R, int G, int B )
      {
        // Channels are clamped to 0..255 here and in each setter; default(RGB) bypasses the
        // constructor and is black.
        red = ( R < 0 ) ? 0 : ( ( R > 255 ) ? 255 : R );
        green = ( G < 0 ) ? 0 : ( ( G > 255 ) ? 255 : G );
        blue = ( B < 0 ) ? 0 : ( ( B > 255 ) ? 255 : B );
      }

      public int Red
      {
        get { return red; }
        set { red = ( value < 0 ) ? 0 : ( ( value > 255 ) ? 255 : value ); }
      }

      public int Green
      {
        get { return green; }
        set { green = ( value < 0 ) ? 0 : ( ( value > 255 ) ? 255 : value ); }
      }

      public int Blue
      {
        get { return blue; }
        set { blue = ( value < 0 ) ? 0 : ( ( value > 255 ) ? 255 : value ); }
      }

      public override string ToString()
      {
        return "({0}, {1}, {2})".FormatString( Red, Green, Blue );
      }
    }

    public struct HSV
    {
      private int hue;
      private int saturation;
      private int value;

      public HSV( int H, int S, int V )
      {
        // Every component, hue included, is held on a 0..255 scale rather than in degrees or
        // percent, and clamped like RGB.
        hue = ( H < 0 ) ? 0 : ( ( H > 255 ) ? 255 : H );
        saturation = ( S < 0 ) ? 0 : ( ( S > 255 ) ? 255 : S );
        value = ( V < 0 ) ? 0 : ( ( V > 255 ) ? 255 : V );
      }

      public int Hue
      {
        get { return hue; }
        set { hue = ( value < 0 ) ? 0 : ( ( value > 255 ) ? 255 : value ); }
      }

      public int Saturation
      {
        get { return saturation; }
        set { saturation = ( value < 0 ) ? 0 : ( ( value > 255 ) ? 255 : value ); }
      }

      public int Value
      {
        get { return this.value; }
        set { this.value = ( value < 0 ) ? 0 : ( ( value > 255 ) ? 255 : value ); }
      }

      public override string ToString()
      {
        return "({0}, {1}, {2})".FormatString( Hue, Saturation, value );
      }
    }

    public static HSV RGBtoHSV( RGB RGB )
    {
      double min, max, delta;
      // Channels are normalized to 0..1 before min and max are taken; v is the max, so value 255
      // means at least one channel is 255.
      min = Math.Min( Math.Min( (double)RGB.Red / 255, (double)RGB.Green / 255 ), (double)RGB.Blue / 255 );
      max = Math.Max( Math.Max( (double)RGB.Red / 255, (double)RGB.Green / 255 ), (double)RGB.Blue / 255 );
      double h = 0, s, v = max;
      delta = max - min;
      // Black or gray has no defined hue, so hue and saturation are both reported as 0.
      if( max == 0 || delta == 0 )
      {
        s = 0;
        h = 0;
      }
      else
      {
        s = delta / max;
        // Hue is counted in sixths from the dominant channel, with red near 0, green offset by 2
        // and blue by 4; (0, 0, 255) gives 4, which is 240 degrees after the multiply by 60.
        if( (double)RGB.Red / 255 == max )
          h = ( (double)RGB.Green / 255 - (double)RGB.Blue / 255 ) / delta;
        else if( (double)RGB.Green / 255 == max )
          h = 2 + ( (double)RGB.Blue / 255 - (double)RGB.Red / 255 ) / delta;
        else
          h = 4 + ( (double)RGB.Red / 255 - (double)RGB.Green / 255 ) / delta;
      }
      h *= 60;
      // A negative hue arises when red dominates and blue exceeds green; adding 360 wraps it into
      // 0..360.
      if( h < 0 )
        h += 360;
      // Degrees are rescaled so 360 maps to 255 and then truncated: 240 degrees becomes 170, so
      // the blue example returns HSV(170, 255, 255).
      return new HSV( (int)( ( h / 360 ) * 255 ), (int)( s * 255 ), (int)( v * 255 ) );
    }

    public static RGB HSVtoRGB( HSV HSV )
    {
      double r = 0, g = 0, b = 0;
      double h, s, v;
      // The modulo folds hue 255 (360 degrees) back to 0, keeping sectorNumber within 0..5 for the
      // switch.
      h = HSV.Hue / 255.0 * 360.0 % 360.0;
      s = HSV.Saturation / 255.0;
      v = HSV.Value / 255.0;
      if( s == 0 )
      {
        r = v;
        g = v;
        b = v;
      }
      else
      {
        double p, q, t, fractionalSector;
        int sectorNumber;
        // Each 60-degree sector has one channel at v, one at the floor p, and one ramping between
        // them through q (falling) or t (rising). HSV(170, 255, 255): h 240, sector 4, fraction 0,
        // so p 0, q 1, t 0, and case 4 gives (0, 0, 255).
        double sectorPos = h / 60;
        sectorNumber = (int)( Math.Floor( sectorPos ) );
        fractionalSector = sectorPos - sectorNumber;
        p = v * ( 1 - s );
        q = v * ( 1 - ( s * fractionalSector ) );
        t = v * ( 1 - ( s * ( 1 - fractionalSector ) ) );
        switch( sectorNumber )
        {
          case 0:
            r = v;
            g = t;
            b = p;
            break;
          case 1:
            r = q;
            g = v;
            b = p;
            break;
          case 2:
            r = p;
            g = v;
            b = t;
            break;
          case 3:
            r = p;
            g = q;
            b = v;
            break;
          case 4:
            r = t;
            g = p;
            b = v;
            break;
          case 5:
            r = v;
            g = p;
            b = q;
            break;
        }
      }
      // Truncation here and in RGBtoHSV means a round trip can lose one unit per channel.
      return new RGB( (int)( r * 255 ), (int)( g * 255 ), (int)( b * 255 ) );
    }
    public static Color HSVtoColor( HSV hsv )
    {
      RGB color = HSVtoRGB( hsv );
      return Color.FromArgb( color.Red, color.Green, color.Blue );
    }
    public static Color HSVtoColor( int H, int S, int V )
    {
      // The raw ints are clamped by the HSV constructor before conversion.
      return HSVtoColor( new HSV( H, S, V ) );
    }
    #endregion
  }
}
