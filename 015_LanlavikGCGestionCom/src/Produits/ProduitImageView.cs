/*
 * Exposes a product image entity's three stored image streams (small, medium, large) as bindable
 * properties and turns each into a WPF ImageSource for display. Each Image* getter converts its
 * stream on first read through ImageStreamToImageSource and caches the result in a private field.
 * When the stream is null, it uses the application's article icon resource instead. Nothing in
 * this class clears those fields, so later reads return the cached image.
 */
using System.CodeDom.Compiler;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Produits
{
  using Application = System.Windows.Application;
  /// <summary>
  /// Vue spécifique de l'entité ProduitImage
  /// </summary>
  public class ProduitImageView : EntityViewBase<ProduitImage>
  {
    /// <summary>
    /// Declared with new, so it hides a member of the same name inherited from the base view class.
    /// </summary>
    public static readonly new EntityInstanceProperty<ProduitImage,ProduitImageView> InventaireViewInstance = new EntityInstanceProperty<ProduitImage,ProduitImageView>();
    
    
    public Stream Vignette
    {
      get { return GetValue<Stream>(VignetteProperty); }
      set { SetValue<Stream>(VignetteProperty,value); }
    }
    
    public Stream Moyenne
    {
      get { return GetValue<Stream>(MoyenneProperty); }
      set { SetValue<Stream>(MoyenneProperty,value); }
    }
    
    public Stream Grande
    {
      get { return GetValue<Stream>(GrandeProperty); }
      set { SetValue<Stream>(GrandeProperty,value); }
    }
    
    /// <summary>
    /// Caches for the Image* getters; null means not yet built, or the last attempt gave null.
    /// </summary>
    private ImageSource _imageVignette;
    private ImageSource _imageMoyenne;
    private ImageSource _imageGrande;
    
    public static readonly EntityValueProperty<ProduitImage,ProduitImageView,Stream> VignetteProperty = new EntityValueProperty<ProduitImage,ProduitImageView,Stream>("Vignette");
    public static readonly EntityValueProperty<ProduitImage,ProduitImageView,Stream> MoyenneProperty = new EntityValueProperty<ProduitImage,ProduitImageView,Stream>("Moyenne");
    public static readonly EntityValueProperty<ProduitImage,ProduitImageView,Stream> GrandeProperty = new EntityValueProperty<ProduitImage,ProduitImageView,Stream>("Grande");
   
        
    #region ImageVignette (Propriété d'entité)
    public ImageSource ImageVignette
    {
      get
      {
        // If conversion returns null (unreadable stream) or the resource lookup fails the as cast,
        // the cache stays null and the work is retried on the next read.
        if (_imageVignette == null)
        {
          if (Vignette != null)
          {
            _imageVignette = ImageStreamToImageSource(Vignette);
          }
          else
          {
            // The resource key comes from the current folder context's article icon name, passed
            // through NativeIcons.BitmapToVectorial.
            _imageVignette = Application.Current.Resources[NativeIcons.BitmapToVectorial(UIContextBase<InfosDossierUIContext>.DefaultContext.NomIconeArticle)] as ImageSource;
          }
        }

        return _imageVignette;
      }
    }

    #endregion
    #region ImageMoyenne (Propriété d'entité)
    public ImageSource ImageMoyenne
    {
      get
      {
        if (_imageMoyenne == null)
        {
          if (Moyenne != null)
          {
            _imageMoyenne = ImageStreamToImageSource(Moyenne);
          }
          else
          {
            _imageMoyenne = Application.Current.Resources[NativeIcons.BitmapToVectorial(UIContextBase<InfosDossierUIContext>.DefaultContext.NomIconeArticle)] as ImageSource;
          }
        }

        return _imageMoyenne;
      }
    }

    #endregion
    #region ImageGrande (Propriété d'entité)
    public ImageSource ImageGrande
    {
      get
      {
        if (_imageGrande == null)
        {
          if (Grande != null)
          {
            _imageGrande = ImageStreamToImageSource(Grande);
          }
          else
          {
            _imageGrande = Application.Current.Resources[NativeIcons.BitmapToVectorial(UIContextBase<InfosDossierUIContext>.DefaultContext.NomIconeArticle)] as ImageSource;
          }
        }

        return _imageGrande;
      }
    }
    #endregion

    private static ImageSource ImageStreamToImageSource(Stream imageStream)
    {
      // Returns null for a null or unreadable stream.
      if(imageStream != null && imageStream.CanRead)
      {
        // Rewinds so decoding starts at the first byte even if the stream was read before.
        imageStream.Position = 0;
        var source = new BitmapImage();
        source.BeginInit();
        source.StreamSource = imageStream;
        source.EndInit();
        // Freezing makes the bitmap read-only, so it can be shared across threads and cached.
        source.Freeze();
        return source;
      }

      return null;
    }
  }
}
