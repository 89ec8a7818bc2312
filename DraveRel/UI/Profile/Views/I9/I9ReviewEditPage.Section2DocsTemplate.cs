/*
 * Builds a reusable data template that shows the Section 2 document details of an I9 form for
 * review. Its factory creates a review control and binds each of the control's bindable properties
 * by string path to values under Section2 in the binding context the control receives. The control
 * therefore reads List A, List B and List C document fields straight from that context, and no
 * page code copies them.
 */
using DraveRel.Enums;
using DraveRel.Models;
using DraveRel.UI.Controls;
using DraveRel.UI.Profile.ViewModel.Interfaces.I9.Pages;
using Microsoft.AppCenter.Analytics;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Profile.Views.I9
{
    public partial class I9ReviewEditPage : I9BasePage
    {
        #region Private Properties

        /// <summary>
        /// Nullable, so it stays null until a date is assigned.
        /// </summary>
        private DateTime? DataTemplateDate { get; set; }

        #endregion

        #region Templates

        /// <summary>
        /// Static, so it holds no reference to a page instance; each control it produces gets its
        /// data only from the binding context set on it.
        /// </summary>
        private static DataTemplate CreateSection2DocsReviewTemplate()
        {
            // The lambda runs each time the template is instantiated, so each use gets its own
            // control and its own bindings instead of sharing one.
            return new DataTemplate(() =>
            {
                var docsReview = new I9Section2DocsReviewContentControl();

                docsReview.SetBinding(I9Section2DocsReviewContentControl.ProvidingDocTypeProperty, "Section2.ProvidedDocsType");
                // Only this binding sets its mode explicitly, so the control never pushes a value
                // back to the required count; the others use their bindable property's default
                // mode.
                docsReview.SetBinding(I9Section2DocsReviewContentControl.NumberRequiredDocsProperty, new Binding("Section2.NumberRequiredDocs", BindingMode.OneWay));

                // Paths are resolved at runtime, so an absent segment such as a null ListADoc1
                // leaves the property at its default instead of throwing. List A has three
                // documents, each with a title, issuing authority, number and expiry.
                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListADoc1DocumentTitleProperty, "Section2.ListADoc1.Title.Value");
                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListADoc1IssuingAuthorityProperty, "Section2.ListADoc1.IssuingAuthority.Value");
                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListADoc1DocumentNumberProperty, "Section2.ListADoc1.DocNumber.Value");
                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListADoc1ExpirationDateProperty, "Section2.ListADoc1.ExpirationDate.Value");

                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListADoc2DocumentTitleProperty, "Section2.ListADoc2.Title.Value");
                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListADoc2IssuingAuthorityProperty, "Section2.ListADoc2.IssuingAuthority.Value");
                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListADoc2DocumentNumberProperty, "Section2.ListADoc2.DocNumber.Value");
                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListADoc2ExpirationDateProperty, "Section2.ListADoc2.ExpirationDate.Value");

                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListADoc3DocumentTitleProperty, "Section2.ListADoc3.Title.Value");
                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListADoc3IssuingAuthorityProperty, "Section2.ListADoc3.IssuingAuthority.Value");
                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListADoc3DocumentNumberProperty, "Section2.ListADoc3.DocNumber.Value");
                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListADoc3ExpirationDateProperty, "Section2.ListADoc3.ExpirationDate.Value");

                // List B and List C have one document each, with a document type and an expiration
                // flag in place of a title.
                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListBDocTypeProperty, "Section2.ListBDocType");
                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListBDoc1IssuingAuthorityProperty, "Section2.ListBDoc.IssuingAuthority.Value");
                // This binding reads the same source value as the issuing authority binding above,
                // so the control receives that value twice.
                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListBDoc1ManuallyEnteredIssuingAuthorityProperty, "Section2.ListBDoc.IssuingAuthority.Value");
                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListBDoc1DocumentNumberProperty, "Section2.ListBDoc.DocNumber.Value");
                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListBDoc1ExpirationDateProperty, "Section2.ListBDoc.ExpirationDate.Value");
                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListBDocHasExpirationDateProperty, "Section2.ListBDoc.HasExpirationDate.Value");

                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListCDocTypeProperty, "Section2.ListCDocType");
                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListCDoc1IssuingAuthorityProperty, "Section2.ListCDoc.IssuingAuthority.Value");
                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListCDoc1ManuallyEnteredIssuingAuthorityProperty, "Section2.ListCDoc.IssuingAuthority.Value");
                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListCDoc1DocumentNumberProperty, "Section2.ListCDoc.DocNumber.Value");
                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListCDoc1ExpirationDateProperty, "Section2.ListCDoc.ExpirationDate.Value");
                docsReview.SetBinding(I9Section2DocsReviewContentControl.ListCDocHasExpirationDateProperty, "Section2.ListCDoc.HasExpirationDate.Value");

                // The control is returned without a binding context, so its bindings stay inert
                // until one is supplied.
                return docsReview;
            });
        }

        #endregion
    }
}
