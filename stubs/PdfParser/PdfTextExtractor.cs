// Replacement for iTextSharp's text extraction (iTextSharp.text.pdf.parser), which the LGPL port lacks:
// reads a page's content stream (standard fonts, single-byte text) and returns its lines top to bottom.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace iTextSharp.text.pdf.parser
{
	/// <summary>
	/// Replays a page's content operators through a text-state interpreter and hands each shown
	/// string, with its start, end and space width, to a strategy that orders and joins them.
	/// </summary>
	public interface ITextExtractionStrategy
	{
		/// <summary>
		/// Takes bare floats, where iTextSharp's RenderText takes a TextRenderInfo and its
		/// interface also declares BeginTextBlock, EndTextBlock and RenderImage.
		/// </summary>
		void RenderText(string text, float x, float y, float endX, float spaceWidth);
		string GetResultantText();
	}

	public class LocationTextExtractionStrategy : ITextExtractionStrategy
	{
		class Chunk { public string Text; public float X, EndX, SpaceWidth; public int Line; }
		readonly List<Chunk> chunks = new List<Chunk>();

		public void RenderText(string text, float x, float y, float endX, float spaceWidth)
		{
			chunks.Add(new Chunk { Text = text, X = x, EndX = endX, SpaceWidth = spaceWidth, Line = (int)-y });
		}

		public string GetResultantText()
		{
			StringBuilder sb = new StringBuilder();
			Chunk last = null;
			foreach (Chunk c in chunks.OrderBy(c => c.Line).ThenBy(c => c.X))
			{
				if (last != null && last.Line != c.Line)
					sb.Append('\n');
				else if (last != null && c.X - last.EndX > c.SpaceWidth / 2 && !c.Text.StartsWith(" ") && !last.Text.EndsWith(" "))
					sb.Append(' ');
				sb.Append(c.Text);
				last = c;
			}
			return sb.ToString();
		}
	}

	public static class PdfTextExtractor
	{
		public static string GetTextFromPage(PdfReader reader, int page, ITextExtractionStrategy strategy)
		{
			Process(reader.GetPageContent(page), reader.GetPageN(page).GetAsDict(PdfName.Resources), new float[] { 1, 0, 0, 1, 0, 0 }, strategy);
			return strategy.GetResultantText();
		}

		// a x b for PDF matrices [a b c d e f]
		static float[] Mul(float[] a, float[] b)
		{
			return new float[] { a[0] * b[0] + a[1] * b[2], a[0] * b[1] + a[1] * b[3], a[2] * b[0] + a[3] * b[2], a[2] * b[1] + a[3] * b[3],
				a[4] * b[0] + a[5] * b[2] + b[4], a[4] * b[1] + a[5] * b[3] + b[5] };
		}

		static float F(PdfObject o) { return ((PdfNumber)o).FloatValue; }

		static void Process(byte[] content, PdfDictionary resources, float[] ctm, ITextExtractionStrategy strategy)
		{
			PdfDictionary fonts = resources == null ? null : resources.GetAsDict(PdfName.Font);
			Stack<float[]> saved = new Stack<float[]>();
			float[] tm = null, tlm = null;
			BaseFont font = null;
			float size = 0, leading = 0, charSpacing = 0, wordSpacing = 0, scale = 1;
			PdfContentParser parser = new PdfContentParser(new PrTokeniser(content));
			List<PdfObject> ops = new List<PdfObject>();
			while (parser.Parse(ops).Count > 0)
			{
				string op = ops[ops.Count - 1].ToString();
				List<PdfObject> texts = new List<PdfObject>();
				switch (op)
				{
					case "q": saved.Push(ctm); break;
					case "Q": if (saved.Count > 0) ctm = saved.Pop(); break;
					case "cm": ctm = Mul(new float[] { F(ops[0]), F(ops[1]), F(ops[2]), F(ops[3]), F(ops[4]), F(ops[5]) }, ctm); break;
					case "BT": tm = tlm = new float[] { 1, 0, 0, 1, 0, 0 }; break;
					case "Tf":
						PdfDictionary fd = fonts == null ? null : fonts.GetAsDict((PdfName)ops[0]);
						font = null;
						try { font = BaseFont.CreateFont(PdfName.DecodeName(fd.GetAsName(PdfName.Basefont).ToString()), BaseFont.CP1252, false); }
						catch (Exception) { }
						size = F(ops[1]);
						break;
					case "TL": leading = F(ops[0]); break;
					case "Tc": charSpacing = F(ops[0]); break;
					case "Tw": wordSpacing = F(ops[0]); break;
					case "Tz": scale = F(ops[0]) / 100; break;
					case "TD": leading = -F(ops[1]); goto case "Td";
					case "Td": tm = tlm = Mul(new float[] { 1, 0, 0, 1, F(ops[0]), F(ops[1]) }, tlm); break;
					case "Tm": tm = tlm = new float[] { F(ops[0]), F(ops[1]), F(ops[2]), F(ops[3]), F(ops[4]), F(ops[5]) }; break;
					case "T*": tm = tlm = Mul(new float[] { 1, 0, 0, 1, 0, -leading }, tlm); break;
					case "Tj": texts.Add(ops[0]); break;
					case "TJ": texts.AddRange(((PdfArray)ops[0]).ArrayList); break;
					case "'": tm = tlm = Mul(new float[] { 1, 0, 0, 1, 0, -leading }, tlm); texts.Add(ops[0]); break;
					case "\"":
						wordSpacing = F(ops[0]);
						charSpacing = F(ops[1]);
						tm = tlm = Mul(new float[] { 1, 0, 0, 1, 0, -leading }, tlm);
						texts.Add(ops[2]);
						break;
					case "Do":
						PdfDictionary xobjects = resources == null ? null : resources.GetAsDict(PdfName.Xobject);
						PrStream form = xobjects == null ? null : xobjects.GetAsStream((PdfName)ops[0]) as PrStream;
						if (form == null || !PdfName.Form.Equals(form.GetAsName(PdfName.Subtype)))
							break;
						PdfArray m = form.GetAsArray(PdfName.Matrix);
						float[] formCtm = m == null ? ctm : Mul(new float[] { F(m[0]), F(m[1]), F(m[2]), F(m[3]), F(m[4]), F(m[5]) }, ctm);
						Process(PdfReader.GetStreamBytes(form), form.GetAsDict(PdfName.Resources) ?? resources, formCtm, strategy);
						break;
				}
				foreach (PdfObject t in texts)
				{
					if (t is PdfNumber)
					{
						tm = Mul(new float[] { 1, 0, 0, 1, -F(t) / 1000 * size * scale, 0 }, tm);
						continue;
					}
					if (!(t is PdfString))
						continue;
					string s = PdfEncodings.ConvertToString(((PdfString)t).GetBytes(), BaseFont.CP1252);
					float width = 0;
					foreach (char ch in s)
						width += ((font == null ? 500 : font.GetWidth(ch)) / 1000f * size + charSpacing + (ch == ' ' ? wordSpacing : 0)) * scale;
					float[] start = Mul(tm, ctm);
					tm = Mul(new float[] { 1, 0, 0, 1, width, 0 }, tm);
					float[] end = Mul(tm, ctm);
					strategy.RenderText(s, start[4], start[5], end[4], (font == null ? 250 : font.GetWidth(' ')) / 1000f * size * start[0]);
				}
			}
		}
	}
}
