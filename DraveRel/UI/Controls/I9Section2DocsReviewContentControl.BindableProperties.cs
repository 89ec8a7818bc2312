/*
 * Declares the bindable properties through which bound data reaches this ContentView: a
 * required-document count, the kind of documents being provided, and title, issuing authority,
 * number and expiration date fields for three List A document slots plus one List B and one List C
 * document. Every property is one-way by default, so values flow from the binding source into the
 * control and not back. Each registration wires a change callback that casts the bindable object
 * back to this control and calls one of its Update methods, discarding the old and new values.
 * Several properties share a callback, so one refresh can run after changes to different inputs.
 */
using DraveRel.Enums;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DraveRel.UI.Controls
{
    public partial class I9Section2DocsReviewContentControl : ContentView
    {
        /// <summary>
        /// Required-document count, defaulting to -1 rather than 0, so an unset count is distinct
        /// from a real value of zero. Changes call UpdateDocVisibility, the same refresh the
        /// providing type uses, so either input can change which document sections show. The
        /// default value alone does not raise the callback.
        /// </summary>
        public static readonly BindableProperty NumberRequiredDocsProperty =
            BindableProperty.Create(
                propertyName: "NumberRequiredDocs",
                returnType: typeof(int),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: -1,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) => 
                   ((I9Section2DocsReviewContentControl)bindable).UpdateDocVisibility()
            );


        /// <summary>
        /// Which kind of documents is being provided, starting at Unknown. It shares
        /// UpdateDocVisibility with NumberRequiredDocs, so whichever of the two is bound last runs
        /// the refresh that sees both current values.
        /// </summary>
        public static readonly BindableProperty ProvidingDocTypeProperty =
            BindableProperty.Create(
                propertyName: "ProvidingDocType",
                returnType: typeof(Section2ProvidingDocTypeEnum),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: Section2ProvidingDocTypeEnum.Unknown,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                   ((I9Section2DocsReviewContentControl)bindable).UpdateDocVisibility()
            );      
        
        /// <summary>
        /// Free-text issuing authority for the List B document, defaulting to null. Its callback is
        /// UpdateListBDoc1IssuingAuthority, the same one ListBDoc1IssuingAuthority uses, so a
        /// change to either one reruns that single update.
        /// </summary>
        public static readonly BindableProperty ListBDoc1ManuallyEnteredIssuingAuthorityProperty =
            BindableProperty.Create(
                propertyName: "ListBDoc1ManuallyEnteredIssuingAuthority",
                returnType: typeof(string),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: default(string),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                   ((I9Section2DocsReviewContentControl)bindable).UpdateListBDoc1IssuingAuthority()
            );     
        
        /// <summary>
        /// List C counterpart of the manually entered authority above, sharing
        /// UpdateListCDoc1IssuingAuthority with ListCDoc1IssuingAuthority so both inputs feed one
        /// refresh.
        /// </summary>
        public static readonly BindableProperty ListCDoc1ManuallyEnteredIssuingAuthorityProperty =
            BindableProperty.Create(
                propertyName: "ListCDoc1ManuallyEnteredIssuingAuthority",
                returnType: typeof(string),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: default(string),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                   ((I9Section2DocsReviewContentControl)bindable).UpdateListCDoc1IssuingAuthority()
            );

        /// <summary>
        /// Title of the first List A document as an enum, with Unknown as the unset state.
        /// Xamarin.Forms calls the callback only when the stored value actually changes, so binding
        /// Unknown over the default does not trigger UpdateListADoc1DocumentTitle.
        /// </summary>
        public static readonly BindableProperty ListADoc1DocumentTitleProperty =
            BindableProperty.Create(
                propertyName: "ListADoc1DocumentTitle",
                returnType: typeof(I9ListADocTitleEnum),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: I9ListADocTitleEnum.Unknown,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                   ((I9Section2DocsReviewContentControl)bindable).UpdateListADoc1DocumentTitle()
            );

        /// <summary>
        /// Issuing authority for the first List A document, null until bound. The lambda ignores
        /// both the old and new values, so UpdateListADoc1IssuingAuthority receives no arguments.
        /// </summary>
        public static readonly BindableProperty ListADoc1IssuingAuthorityProperty =
           BindableProperty.Create(
                propertyName: "ListADoc1IssuingAuthority",
                returnType: typeof(string),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: default(string),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                   ((I9Section2DocsReviewContentControl)bindable).UpdateListADoc1IssuingAuthority()
            );

        /// <summary>
        /// Document number for the first List A document as a string, null by default; each change
        /// calls UpdateListADoc1DocumentNumber.
        /// </summary>
        public static readonly BindableProperty ListADoc1DocumentNumberProperty =
            BindableProperty.Create(
                propertyName: "ListADoc1DocumentNumber",
                returnType: typeof(string),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: default(string),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                   ((I9Section2DocsReviewContentControl)bindable).UpdateListADoc1DocumentNumber()
            );

        /// <summary>
        /// Expiration date for the first List A document, typed DateTime? so null can stand for no
        /// date; null is also the default, and each change calls UpdateListADoc1ExpirationDate.
        /// </summary>
        public static readonly BindableProperty ListADoc1ExpirationDateProperty =
           BindableProperty.Create(
                propertyName: "ListADoc1ExpirationDate",
                returnType: typeof(DateTime?),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: default(DateTime?),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                   ((I9Section2DocsReviewContentControl)bindable).UpdateListADoc1ExpirationDate()
            );

        /// <summary>
        /// Title for the second List A slot, mirroring the first slot's title with its own
        /// callback, UpdateListADoc2DocumentTitle.
        /// </summary>
        public static readonly BindableProperty ListADoc2DocumentTitleProperty =
            BindableProperty.Create(
                propertyName: "ListADoc2DocumentTitle",
                returnType: typeof(I9ListADocTitleEnum),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: I9ListADocTitleEnum.Unknown,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                   ((I9Section2DocsReviewContentControl)bindable).UpdateListADoc2DocumentTitle()
            );

        /// <summary>
        /// Issuing authority for the second List A slot; each change calls
        /// UpdateListADoc2IssuingAuthority.
        /// </summary>
        public static readonly BindableProperty ListADoc2IssuingAuthorityProperty =
            BindableProperty.Create(
                propertyName: "ListADoc2IssuingAuthority",
                returnType: typeof(string),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: default(string),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                   ((I9Section2DocsReviewContentControl)bindable).UpdateListADoc2IssuingAuthority()
            );

        /// <summary>
        /// Document number for the second List A slot, null by default; each change calls
        /// UpdateListADoc2DocumentNumber.
        /// </summary>
        public static readonly BindableProperty ListADoc2DocumentNumberProperty =
            BindableProperty.Create(
                propertyName: "ListADoc2DocumentNumber",
                returnType: typeof(string),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: default(string),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                   ((I9Section2DocsReviewContentControl)bindable).UpdateListADoc2DocumentNumber()
            );

        /// <summary>
        /// Nullable expiration date for the second List A slot; each change calls
        /// UpdateListADoc2ExpirationDate.
        /// </summary>
        public static readonly BindableProperty ListADoc2ExpirationDateProperty =
           BindableProperty.Create(
                propertyName: "ListADoc2ExpirationDate",
                returnType: typeof(DateTime?),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: default(DateTime?),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                   ((I9Section2DocsReviewContentControl)bindable).UpdateListADoc2ExpirationDate()
            );

        /// <summary>
        /// Title for the third List A slot, the last of the three parallel List A groups; each
        /// change calls UpdateListADoc3DocumentTitle.
        /// </summary>
        public static readonly BindableProperty ListADoc3DocumentTitleProperty =
            BindableProperty.Create(
                propertyName: "ListADoc3DocumentTitle",
                returnType: typeof(I9ListADocTitleEnum),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: I9ListADocTitleEnum.Unknown,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                   ((I9Section2DocsReviewContentControl)bindable).UpdateListADoc3DocumentTitle()
            );

        /// <summary>
        /// Issuing authority for the third List A slot; each change calls
        /// UpdateListADoc3IssuingAuthority.
        /// </summary>
        public static readonly BindableProperty ListADoc3IssuingAuthorityProperty =
            BindableProperty.Create(
                propertyName: "ListADoc3IssuingAuthority",
                returnType: typeof(string),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: default(string),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                   ((I9Section2DocsReviewContentControl)bindable).UpdateListADoc3IssuingAuthority()
            );

        /// <summary>
        /// Document number for the third List A slot; each change calls
        /// UpdateListADoc3DocumentNumber.
        /// </summary>
        public static readonly BindableProperty ListADoc3DocumentNumberProperty =
            BindableProperty.Create(
                propertyName: "ListADoc3DocumentNumber",
                returnType: typeof(string),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: default(string),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                   ((I9Section2DocsReviewContentControl)bindable).UpdateListADoc3DocumentNumber()
            );

        /// <summary>
        /// Nullable expiration date for the third List A slot; each change calls
        /// UpdateListADoc3ExpirationDate.
        /// </summary>
        public static readonly BindableProperty ListADoc3ExpirationDateProperty =
           BindableProperty.Create(
                propertyName: "ListADoc3ExpirationDate",
                returnType: typeof(DateTime?),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: default(DateTime?),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                   ((I9Section2DocsReviewContentControl)bindable).UpdateListADoc3ExpirationDate()
            );

        /// <summary>
        /// Kind of List B document, starting at Unknown. Unlike List A, the List B and List C
        /// groups each have a single document slot and carry a type enum instead of a title enum.
        /// </summary>
        public static readonly BindableProperty ListBDocTypeProperty =
            BindableProperty.Create(
                propertyName: "ListBDocType",
                returnType: typeof(ListBDocTypeEnum),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: ListBDocTypeEnum.Unknown,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                   ((I9Section2DocsReviewContentControl)bindable).UpdateListBDocType()
            );

        /// <summary>
        /// Issuing authority for the List B document. Its callback is the same
        /// UpdateListBDoc1IssuingAuthority used by the manually entered authority, so both strings
        /// end up in one refresh.
        /// </summary>
        public static readonly BindableProperty ListBDoc1IssuingAuthorityProperty =
           BindableProperty.Create(
                propertyName: "ListBDoc1IssuingAuthority",
                returnType: typeof(string),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: default(string),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                   ((I9Section2DocsReviewContentControl)bindable).UpdateListBDoc1IssuingAuthority()
            );

        /// <summary>
        /// Document number for the List B document; each change calls
        /// UpdateListBDoc1DocumentNumber.
        /// </summary>
        public static readonly BindableProperty ListBDoc1DocumentNumberProperty =
            BindableProperty.Create(
                propertyName: "ListBDoc1DocumentNumber",
                returnType: typeof(string),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: default(string),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                   ((I9Section2DocsReviewContentControl)bindable).UpdateListBDoc1DocumentNumber()
            );

        /// <summary>
        /// Nullable expiration date for the List B document. The same update also runs when
        /// ListBDocHasExpirationDate changes, so the date and the has-expiration flag feed one
        /// refresh.
        /// </summary>
        public static readonly BindableProperty ListBDoc1ExpirationDateProperty =
           BindableProperty.Create(
                propertyName: "ListBDoc1ExpirationDate",
                returnType: typeof(DateTime?),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: default(DateTime?),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                   ((I9Section2DocsReviewContentControl)bindable).UpdateListBDoc1ExpirationDate()
            );

        /// <summary>
        /// Kind of List C document, starting at Unknown; each change calls UpdateListCDocType.
        /// </summary>
        public static readonly BindableProperty ListCDocTypeProperty =
            BindableProperty.Create(
                propertyName: "ListCDocType",
                returnType: typeof(ListCDocTypeEnum),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: ListCDocTypeEnum.Unknown,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                   ((I9Section2DocsReviewContentControl)bindable).UpdateListCDocType()
            );

        /// <summary>
        /// Issuing authority for the List C document. It shares UpdateListCDoc1IssuingAuthority
        /// with the manually entered List C authority.
        /// </summary>
        public static readonly BindableProperty ListCDoc1IssuingAuthorityProperty =
            BindableProperty.Create(
                 propertyName: "ListCDoc1IssuingAuthority",
                 returnType: typeof(string),
                 declaringType: typeof(I9Section2DocsReviewContentControl),
                 defaultValue: default(string),
                 defaultBindingMode: BindingMode.OneWay,
                 propertyChanged: (bindable, _, __) =>
                    ((I9Section2DocsReviewContentControl)bindable).UpdateListCDoc1IssuingAuthority()
             );

        /// <summary>
        /// Document number for the List C document; each change calls
        /// UpdateListCDoc1DocumentNumber.
        /// </summary>
        public static readonly BindableProperty ListCDoc1DocumentNumberProperty =
           BindableProperty.Create(
                propertyName: "ListCDoc1DocumentNumber",
                returnType: typeof(string),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: default(string),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                   ((I9Section2DocsReviewContentControl)bindable).UpdateListCDoc1DocumentNumber()
            );

        /// <summary>
        /// Nullable expiration date for the List C document. UpdateListCDoc1ExpirationDate also
        /// runs when ListCDocHasExpirationDate changes.
        /// </summary>
        public static readonly BindableProperty ListCDoc1ExpirationDateProperty =
           BindableProperty.Create(
                propertyName: "ListCDoc1ExpirationDate",
                returnType: typeof(DateTime?),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: default(DateTime?),
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                   ((I9Section2DocsReviewContentControl)bindable).UpdateListCDoc1ExpirationDate()
            );

        /// <summary>
        /// Whether the List B document has an expiration date, defaulting to Yes. It has no
        /// callback of its own and calls UpdateListBDoc1ExpirationDate instead, so flipping the
        /// flag refreshes the expiration date using whatever date is currently stored.
        /// </summary>
        public static readonly BindableProperty ListBDocHasExpirationDateProperty =
            BindableProperty.Create(
                propertyName: "ListBDocHasExpirationDate",
                returnType: typeof(HasExpirationDateEnum),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: HasExpirationDateEnum.Yes,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                   ((I9Section2DocsReviewContentControl)bindable).UpdateListBDoc1ExpirationDate()
            );

        /// <summary>
        /// List C counterpart of the flag above, also defaulting to Yes and refreshing through
        /// UpdateListCDoc1ExpirationDate. Because the default is Yes, binding Yes changes nothing
        /// and raises no callback; only a different value triggers the refresh.
        /// </summary>
        public static readonly BindableProperty ListCDocHasExpirationDateProperty =
           BindableProperty.Create(
                propertyName: "ListCDocHasExpirationDate",
                returnType: typeof(HasExpirationDateEnum),
                declaringType: typeof(I9Section2DocsReviewContentControl),
                defaultValue: HasExpirationDateEnum.Yes,
                defaultBindingMode: BindingMode.OneWay,
                propertyChanged: (bindable, _, __) =>
                    ((I9Section2DocsReviewContentControl)bindable).UpdateListCDoc1ExpirationDate()
            );
    }
}
