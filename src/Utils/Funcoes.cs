/*
 * Static helpers for the web app. They round-trip JSON with System.Text.Json, hash passwords with
 * SHA-1 into lowercase hex, strip punctuation from CPF, CNPJ and CEP codes and mask them again,
 * map contact and document type ids to CSS mask classes, convert between uploads and byte arrays,
 * and shrink images with SkiaSharp. CompactaImagem caps the longer side at 480 pixels and passes
 * the original bytes to Resize, which rescales, applies the encoded orientation and re-encodes.
 * SituacaoRota derives a route label from each delivery's open situation. Every method is static
 * and no state is shared.
 */
using SkiaSharp;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using TransportadoraWeb.Constantes;
using TransportadoraWeb.Models;

namespace TransportadoraWeb.Utils
{
    public class Funcoes
    {
        /// <summary>
        /// This method and DeserializaObjeto both use the default System.Text.Json options.
        /// Property names therefore keep their C# casing, and matching on read is case-sensitive.
        /// JSON with differently cased names deserializes those members to default values.
        /// </summary>
        public static string SerializaObjeto(Object objeto)
        {
            return System.Text.Json.JsonSerializer.Serialize(objeto);
        }

        public static T DeserializaObjeto<T>(string json)
        {
            return System.Text.Json.JsonSerializer.Deserialize<T>(json);
        }

        /// <summary>
        /// Returns the 40-character lowercase hex SHA-1 of the UTF-8 bytes, or an empty string for
        /// null or empty input. A stored hash can only be checked by hashing the candidate through
        /// this same method.
        /// </summary>
        public static string GeraSenhaHash(string senha)
        {
            return Hash(senha);
        }

        /// <summary>
        /// Removes hyphens, spaces, dots, commas and both kinds of slash, so "123.456.789-09"
        /// becomes "12345678909". Letters, parentheses and other characters are kept. Null or empty
        /// input is returned unchanged.
        /// </summary>
        public static string RemoveCaracteres(string texto)
        {
            if(string.IsNullOrEmpty(texto))
            {
                return texto;
            }
            return (texto)
                    .Replace("-", "")
                    .Replace(" ", "")
                    .Replace(".", "")
                    .Replace(",", "")
                    .Replace("/", "")
                    .Replace("\\", "")
                    ;
        }

        /// <summary>
        /// Empty input yields "" rather than the digest of an empty string.
        /// </summary>
        private static string Hash(string valor)
        {
            if (String.IsNullOrEmpty(valor))
                return "";
            using (HashAlgorithm sha1 = SHA1.Create())
            {
                byte[] hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(valor));
                // SHA-1 gives 20 bytes, each written as two hex digits, hence room for 40
                // characters.
                StringBuilder sb = new StringBuilder(hash.Length * 2);

                foreach (byte b in hash)
                {
                    // Formato x2 para converter em Hexa
                    sb.Append(b.ToString("x2"));
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Treats null as empty, so it never returns null. "(11) 9876-5432" gives "1198765432".
        /// char.IsDigit also accepts non-ASCII decimal digits.
        /// </summary>
        public static string Numeros(string texto)
        {
            texto = texto ?? "";
            return string.Join("", texto.ToCharArray().Where(char.IsDigit));
        }

        /// <summary>
        /// Turns an element id into a CSS id selector: "mapa" becomes "#mapa", "#mapa" is kept as
        /// is, and null or empty gives null.
        /// </summary>
        public static string AjustaDivPadrao(string idDiv)
        {
            if(string.IsNullOrEmpty(idDiv))
            {
                return null;
            }

            if(!idDiv.StartsWith("#"))
            {
                return "#" + idDiv;
            }

            return idDiv;
        }

        /// <summary>
        /// Maps a category ("Contato" or "Documento") and a Tipos id to a mask CSS class. A null
        /// category or id returns null. An unknown category, or an id not listed under its
        /// category, returns an empty string, so the two cases stay distinguishable.
        /// </summary>
        public static string GetClassMascaraPorTipo(string tipo, int? id)
        {
            if(tipo == null || !id.HasValue)
            {
                return null;
            }

            if(tipo == "Contato")
            {
                if (id == Tipos.CONTATO_TELEFONE)
                {
                    return "mascara-telefone";
                }
                if(id == Tipos.CONTATO_CELULAR)
                {
                    return "mascara-celular";
                }
                if(id == Tipos.CONTATO_EMAIL)
                {
                    return "mascara-email";
                }
            }
            if(tipo == "Documento") {
                if (id == Tipos.DOCUMENTO_CPF)
                {
                    return "mascara-cpf";
                }
                if (id == Tipos.DOCUMENTO_CNPJ)
                {
                    return "mascara-cnpj";
                }
                if (id == Tipos.DOCUMENTO_CNH)
                {
                    return "mascara-cnh";
                }
                if (id == Tipos.DOCUMENTO_RG)
                {
                    return "mascara-rg";
                }
                if (id == Tipos.DOCUMENTO_IE)
                {
                    return "mascara-ie";
                }
            }

            return "";
        }       

        /// <summary>
        /// Copies the whole upload synchronously into memory; the array length equals the file
        /// length.
        /// </summary>
        public static byte[] GetBytes(IFormFile formFile)
        {
            using var memoryStream = new MemoryStream();
            formFile.CopyTo(memoryStream);
            return memoryStream.ToArray();
        }

        /// <summary>
        /// Wraps bytes as an IFormFile with a fixed name and file name and no content type. Null
        /// input, or any exception while building it, gives null.
        /// </summary>
        public static IFormFile GetFormFile(byte[] imagem)
        {
            try
            {
                if (imagem != null)
                {
                    return new FormFile(
                        baseStream: new MemoryStream(imagem),
                        baseStreamOffset: 0,
                        length: imagem.Length,
                        name: "Usuário",
                        fileName: "Usuário");
                }

                return null;
            }
            catch(Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Keeps the aspect ratio and caps the longer side at 480. A 1200x800 image targets 480x320
        /// ((int)(0.4*800)), and a 600x900 image targets 320x480. Images with both sides under 480
        /// return a copy of the original bytes without re-encoding.
        /// </summary>
        public static byte[] CompactaImagem(byte[] PassedImage)
        {
            int maximumSideSize = 480;

            using (MemoryStream myMemStream = new MemoryStream(PassedImage))
            {
                using(SKBitmap bitmap = SKBitmap.Decode(myMemStream))
                {
                    using (SKImage image = SKImage.FromBitmap(bitmap))
                    {
                        // An image with a side of exactly 480 fails this test and is re-encoded
                        // through Resize.
                        if(image.Width < maximumSideSize && image.Height < maximumSideSize)
                        {
                            return new MemoryStream(PassedImage).ToArray();
                        }

                        int width, height;
                        // Square images take the else branch and target 480x480.
                        if (image.Height > image.Width)
                        {
                            height = maximumSideSize;
                            double proportion = (double)maximumSideSize / (double)image.Height;
                            width = (int)(proportion * image.Width);
                        }
                        else
                        {
                            width = maximumSideSize;
                            double proportion = (double)maximumSideSize / (double)image.Width;
                            height = (int)(proportion * image.Height);
                        }

                        // Passes the original bytes rather than the decoded bitmap, because Resize
                        // decodes again with a codec to read the encoded orientation.
                        return Resize(PassedImage, width, height);
                    }
                }
            }
        }

        /// <summary>
        /// Fits the image inside newWidth x newHeight and draws it on a surface transformed by the
        /// codec's EncodedOrigin so it comes out upright. The snapshot is then re-encoded with
        /// SKImage.Encode's default format. Returns null when the data cannot be decoded.
        /// </summary>
        public static byte[] Resize(byte[] data, int newWidth, int newHeight)
        {

            byte[] resizedImg;
            using (var streamIn = new SKMemoryStream(data))
            using (var codec = SKCodec.Create(streamIn))
            using (var decode = SKBitmap.Decode(codec))
            {
                if (decode == null) return null;
                int w = decode.Width;
                int h = decode.Height;

                float wScale = (float)newWidth / (float)w;
                float hScale = (float)newHeight / (float)h;
                // The smaller factor keeps the image inside the box without distortion. Asking for
                // 480x480 from 1000x800 gives factors 0.48 and 0.6, so 0.48 wins and the result is
                // 480x384.
                float scale = (hScale < wScale) ? hScale : wScale;

                int wNew = (int)((float)w * scale);
                int hNew = (int)((float)h * scale);
                var resizeInfo = new SKImageInfo(wNew, hNew);

                using (SKBitmap resizedBitmap = decode.Resize(resizeInfo, SKFilterQuality.High))
                {
                    int useWidth = resizedBitmap.Width;
                    int useHeight = resizedBitmap.Height;
                    // Starts as a no-op, so TopLeft and any unlisted origin draw the bitmap
                    // unchanged; each case appends its transform to this delegate.
                    Action<SKCanvas> transformCanvas = canvas => { };

                    var origin = codec.EncodedOrigin;

                    // The first three cases mirror or rotate 180 degrees about the centre within
                    // the same size. The four transposed cases swap the output width and height,
                    // then rotate 90 degrees and rescale, and differ only in the signs of their
                    // scale factors.
                    switch (origin)
                    {
                        case SKEncodedOrigin.TopRight:
                            transformCanvas += canvas => canvas.Scale(-1, 1, useWidth / 2, useHeight / 2);
                            break;
                        case SKEncodedOrigin.BottomRight:
                            transformCanvas += canvas => canvas.RotateDegrees(180, useWidth / 2, useHeight / 2);
                            break;
                        case SKEncodedOrigin.BottomLeft:
                            transformCanvas += canvas => canvas.Scale(1, -1, useWidth / 2, useHeight / 2);
                            break;
                        case SKEncodedOrigin.LeftTop:
                            // The lambdas capture the variables useWidth and useHeight and read
                            // them when invoked. They therefore see the swapped values, and the
                            // output surface is sized from the same values.
                            useWidth = resizedBitmap.Height;
                            useHeight = resizedBitmap.Width;
                            transformCanvas += canvas =>
                            {
                                canvas.RotateDegrees(90, useWidth / 2, useHeight / 2);
                                // After rotating about the centre, the bitmap's extent no longer
                                // matches the swapped surface, so the ratios useHeight/useWidth
                                // and useWidth/useHeight rescale it. The sign of each factor
                                // selects which axis is mirrored.
                                canvas.Scale((float)useHeight / (float)useWidth, (float)-useWidth / (float)useHeight, useWidth / 2, useHeight / 2);
                            };
                            break;
                        case SKEncodedOrigin.RightTop:
                            useWidth = resizedBitmap.Height;
                            useHeight = resizedBitmap.Width;
                            transformCanvas += canvas =>
                            {
                                canvas.RotateDegrees(90, useWidth / 2, useHeight / 2);
                                canvas.Scale((float)useHeight / (float)useWidth, (float)useWidth / (float)useHeight, useWidth / 2, useHeight / 2);
                            };
                            break;
                        case SKEncodedOrigin.RightBottom:
                            useWidth = resizedBitmap.Height;
                            useHeight = resizedBitmap.Width;
                            transformCanvas += canvas =>
                            {
                                canvas.RotateDegrees(90, useWidth / 2, useHeight / 2);
                                canvas.Scale((float)-useHeight / (float)useWidth, (float)useWidth / (float)useHeight, useWidth / 2, useHeight / 2);
                            };
                            break;
                        case SKEncodedOrigin.LeftBottom:
                            useWidth = resizedBitmap.Height;
                            useHeight = resizedBitmap.Width;
                            transformCanvas += canvas =>
                            {
                                canvas.RotateDegrees(90, useWidth / 2, useHeight / 2);
                                canvas.Scale((float)-useHeight / (float)useWidth, (float)-useWidth / (float)useHeight, useWidth / 2, useHeight / 2);
                            };
                            break;
                    }

                    // Uses the possibly swapped size, so a 480x320 bitmap with a transposed origin
                    // yields a 320x480 image.
                    var rotationImageInfo = new SKImageInfo(useWidth, useHeight);
                    using (var surface = SKSurface.Create(rotationImageInfo))
                    using (var paint = new SKPaint())
                    {
                        paint.IsAntialias = true;
                        paint.FilterQuality = SKFilterQuality.High;
                        transformCanvas(surface.Canvas);
                        // Drawing into rotationImageInfo.Rect stretches the bitmap over the whole
                        // surface, and the canvas transform set above maps it to its upright
                        // placement.
                        surface.Canvas.DrawBitmap(resizedBitmap, rotationImageInfo.Rect, paint);
                        surface.Canvas.Flush();
                        using (var image = surface.Snapshot())
                        using (var encodeImg = image.Encode())

                        {
                            resizedImg = encodeImg.ToArray();
                        }
                    }
                }

            }

            return resizedImg;
        }

        /// <summary>
        /// Labels a route "Não iniciada" by default, "Iniciada" if any open situation is in
        /// progress or finished, and "Finalizada" when the finished count equals the delivery
        /// count. An open situation is the SituacaoEntregas entry with no DataFim. Deliveries
        /// without one add nothing. Any exception, such as a null list, yields an empty string.
        /// </summary>
        public static string SituacaoRota(List<Entrega> entregasRota)
        {
            try
            {
                string situacaoRota = "Não iniciada";
                List<Situacao> situacoesDasEntregas = new List<Situacao>();

                foreach (Entrega entrega in entregasRota)
                {
                    // Takes only the first open entry; the null-conditional skips deliveries whose
                    // situations are all closed.
                    Situacao situacao = entrega.SituacaoEntregas.FirstOrDefault(s => s.DataFim == null)?.IdSituacaoNavigation;
                    if (situacao != null) { situacoesDasEntregas.Add(situacao); }
                }



                if (situacoesDasEntregas.Where(s => s.IdSituacao == Situacoes.EN_EM_ANDAMENTO || s.IdSituacao == Situacoes.EN_FINALIZADA).Count() > 0)
                {
                    situacaoRota = "Iniciada";
                }

                // With three deliveries all finalized, 3 == 3 gives "Finalizada", while two of
                // three stays "Iniciada". The Count() > 0 check stops an empty route from reaching
                // "Finalizada" through 0 == 0.
                if (situacoesDasEntregas.Where(s => s.IdSituacao == Situacoes.EN_FINALIZADA).Count() == entregasRota.Count
                    && situacoesDasEntregas.Count() > 0)
                {
                    situacaoRota = "Finalizada";
                }

                return situacaoRota;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Masks a stripped CPF as 000.000.000-00 and a CNPJ as 00.000.000/0000-00, so
        /// "12345678000195" becomes "12.345.678/0001-95". Extra trailing digits are dropped. Other
        /// types return the raw Codigo, and a null document returns null. A code too short for the
        /// Substring calls throws and falls back to the raw Codigo.
        /// </summary>
        public static string FormataCodigoDocumento(Documento documento)
        {
            try
            {
                var codigo = documento == null ? null : RemoveCaracteres(documento.Codigo);
                switch (documento?.IdTipoDocumento)
                {
                    case Tipos.DOCUMENTO_CPF:
                        codigo = codigo.Substring(0, 3) + "."
                                    + codigo.Substring(3, 3) + "."
                                    + codigo.Substring(6, 3) + "-"
                                    + codigo.Substring(9, 2);
                        break;

                    case Tipos.DOCUMENTO_CNPJ:
                        codigo = codigo.Substring(0, 2) + "."
                                    + codigo.Substring(2, 3) + "."
                                    + codigo.Substring(5, 3) + "/"
                                    + codigo.Substring(8, 4) + "-"
                                    + codigo.Substring(12, 2);
                        break;

                    default:
                        codigo = documento?.Codigo;
                        break;
                }
                return codigo;
            }
            catch (Exception)
            {
                return documento?.Codigo;
            }
        }

        /// <summary>
        /// Strips separators and masks an 8-digit CEP as 00000-000, so "01310.100" becomes
        /// "01310-100". Any other length returns the stripped value, and null or empty returns
        /// null.
        /// </summary>
        public static string FormataCEP(string cep)
        {
            try
            {
                if (string.IsNullOrEmpty(cep)) return null;

                cep = RemoveCaracteres(cep);
                return cep.Length != 8 ? cep : cep.Substring(0, 5) + "-" + cep.Substring(5, 3);
            }
            catch (Exception)
            {
                return cep;
            }
        }

        /// <summary>
        /// Trims, removes accents by FormD decomposition and dropping non-spacing marks, turns
        /// spaces into hyphens and lowercases. SituacaoRota's "Não iniciada" thus becomes
        /// "nao-iniciada". Null or blank input gives an empty string.
        /// </summary>
        public static string ClasseCssPorStatus(string text)
        {
            text = text?.Trim();
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }

            // Remove os acentos
            string textSemAcentos = new string(text
                                    .Normalize(NormalizationForm.FormD)
                                    .Where(ch => System.Globalization.CharUnicodeInfo.GetUnicodeCategory(ch)
                                        != System.Globalization.UnicodeCategory.NonSpacingMark)
                                    .ToArray());

            return textSemAcentos.Replace(" ", "-").ToLower();
        }
    }
}
