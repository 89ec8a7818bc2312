/*
 * Backs a chat input that holds message text and an optional photo attachment. The send command
 * ignores blank text. Otherwise it hands the text and attachment to the assigned
 * SendMessageCommand as ChatMessageEventArgs, queues closing the preview and clears the text.
 * Taking or choosing a photo stores the file and shows a preview read from its stream.
 * ClosePreview disposes the file on the main thread, and IsParentEnabled recolors the send icon
 * through its SVG replace map.
 */
using System;

using System.Threading.Tasks;
using System.Windows.Input;
using System.Collections.Generic;

using Xamarin.Forms;
using FFImageLoading.Svg.Forms;
using Plugin.Media.Abstractions;
using Core.Base;
using DraveRel.Utilities;
using DraveRel.Helpers;
using Xamarin.Essentials;
namespace DraveRel.Core.CustomControls
{
	/// <summary>
	/// Payload passed to SendMessageCommand; AttachmentFile is null when no photo is attached.
	/// </summary>
	public class ChatMessageEventArgs : EventArgs
	{
        public string MessageText { get; set; }
        public MediaFile AttachmentFile { get; set; }
	}
	public class ChatMessageEntryVM : BaseViewModel
	{
		string _messageText;
		ImageSource _imagePreview;
		bool _isImagePreviewVisible;
		SvgImageSource _btnIcon;
		MediaFile _attachedFile;
		bool _isForSending;
		bool _isParentEnabled;

		/// <summary>
		/// Does nothing when no SendMessageCommand is assigned, so the text and attachment stay in
		/// place. Clearing MessageText goes through its setter, which raises the property change
		/// for bound views.
		/// </summary>
		void InvokeCompleted()
		{
			if (SendMessageCommand != null)
			{
				SendMessageCommand.Execute(new ChatMessageEventArgs { MessageText = MessageText, AttachmentFile = _attachedFile });
				ClosePreview();
				MessageText = string.Empty;
			}
		}

		string _defaultColor = "#007C68";
		/// <summary>
		/// Hex form of the resource color named zircon, swapped in for _defaultColor when the icon
		/// is shown disabled.
		/// </summary>
		string _disabledColor = DraveRel.Utilities.Extensions.GetHexString(Resource.GetColor("zircon"));


		public ChatMessageEntryVM()
		{
			BtnEntryCommand = new Command(async () => await BtnCommandExecute());
			BtnClosePreview = new Command(ClosePreview);
			HandleChatButton();
		}

		public async Task BtnCommandExecute()
		{
			if (string.IsNullOrWhiteSpace(MessageText))
			{
				return;
			}
			InvokeCompleted();
		}
		/// <summary>
		/// Sets the send icon on the main thread and marks the button as sending, whatever
		/// arguments are passed.
		/// </summary>
		void HandleChatButton(int letter = 0, bool isPreviewing = false)
		{
			MainThread.BeginInvokeOnMainThread(() =>
			{
				BtnIcon = SvgImageSource.FromFile("Send_icon.svg");
			});

			_isForSending = true;
		}
		/// <summary>
		/// Requires BtnIcon to be set. Disabling maps the icon's default color to the disabled
		/// color, and enabling maps that color to itself, which restores the original look.
		/// </summary>
		public void ChangeSvgToDisabledColor(bool changeToDisable)
		{
			if (changeToDisable)
			{
				BtnIcon.ReplaceStringMap = new Dictionary<string, string>
				{
					{ _defaultColor, _disabledColor }
				};
				return;
			}
			BtnIcon.ReplaceStringMap = new Dictionary<string, string>
				{
					{ _defaultColor, _defaultColor }
				};
		}
		async Task TakePhoto()
		{
			try
			{
				_attachedFile = await DraveRel.Helpers.CameraHelper.TakePhoto("ChatImage.jpeg", "Sample", true, Plugin.Media.Abstractions.CameraDevice.Rear);
				if (_attachedFile != null)
				{
					UpdatePreviewImage();
				}
			}
			catch (Exception ex)
			{
				Logger.Log("Preview take photo", ex, AppLogLevel.Critical);
			}
		}

		async Task ChoosePhoto()
		{
			try
			{
				_attachedFile = await DraveRel.Helpers.CameraHelper.ChoosePhoto();
				if (_attachedFile != null)
				{
					UpdatePreviewImage();
				}
			}
			catch (Exception ex)
			{
				Logger.Log("Preview Pick Photo", ex, AppLogLevel.Critical);
			}
		}

		void UpdatePreviewImage()
		{
			IsImagePreviewVisible = true;
			// The delegate reads _attachedFile's stream when the image loads, so the file must not
			// be disposed before then.
			ImagePreview = ImageSource.FromStream(() =>
			{
				return _attachedFile.GetStream();
			});

			
			HandleChatButton(_messageText?.Length ?? 0, true);
		}
		public void ClosePreview()
		{
			// Runs on the main thread because it changes bound properties, and it disposes the
			// file before dropping the reference.
			MainThread.BeginInvokeOnMainThread(() =>
			{
				ImagePreview = null;
				IsImagePreviewVisible = false;
				_attachedFile?.Dispose();
				_attachedFile = null;
				HandleChatButton(_messageText?.Length ?? 0);
			});
		}

		public string MessageText
		{
			get => _messageText;
			set
			{
				_messageText = value;
				HandleChatButton(_messageText?.Length ?? 0, !(_imagePreview is null));
				OnPropertyChanged(nameof(MessageText));
			}
		}

		public ImageSource ImagePreview
		{
			get => _imagePreview;
			set
			{
				_imagePreview = value;
				OnPropertyChanged(nameof(ImagePreview));
			}
		}

		public bool IsImagePreviewVisible
		{
			get => _isImagePreviewVisible;
			set
			{
				_isImagePreviewVisible = value;
				OnPropertyChanged(nameof(IsImagePreviewVisible));
			}
		}

		public bool IsParentEnabled { 
			get => _isParentEnabled;
			set { _isParentEnabled = value;
				ChangeSvgToDisabledColor(!_isParentEnabled);
				OnPropertyChanged(nameof(IsParentEnabled));
			}
		}

		public SvgImageSource BtnIcon
		{
			get => _btnIcon;
			set
			{
				_btnIcon = value;
				OnPropertyChanged(nameof(BtnIcon));
			}
		}

		public ICommand BtnEntryCommand { get; }
		public ICommand BtnClosePreview { get; }

		public ICommand SendMessageCommand { get; set; }
	}
}
