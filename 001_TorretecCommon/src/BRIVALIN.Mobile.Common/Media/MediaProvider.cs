/*
 * Wraps the Media and Permissions plugins so callers can take a photo, record a video or pick a
 * gallery photo, and get back either a MediaFile or null. Each public capture method first awaits
 * CheckPermissions. That method checks camera and storage, plus photos when picking, requests
 * whatever is missing and toasts on denial. The method then calls CrossMedia and passes the result
 * through a continuation on the scheduler captured at construction. That continuation turns
 * faulted or canceled media tasks into null. Exceptions raised before it are caught, shown in a
 * toast and also turned into null, so no capture method rethrows.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Torretec.Interfaces;

namespace Torretec.Common.Media
{
    public class MediaProvider : IMediaProvider
    {
		/// <summary>
		/// Passed as CompressionQuality to TakeVideo; it defaults to 60 and, like VideoQuality, is
		/// read at each call, so changes apply to the next recording.
		/// </summary>
		public int VideoCompression { get; set; } = 60;
		public VideoQuality VideoQuality { get; set; } = VideoQuality.Medium;

        /// <summary>
        /// Captured once when the instance is created, so every continuation below runs on the
        /// scheduler that was current at construction, not the one current when a capture method is
        /// called.
        /// </summary>
        private readonly TaskScheduler _scheduler = TaskScheduler.Current;

        public async Task<MediaFile> TakePhoto()
        {
            // Default photo settings are medium size at compression quality 80; callers needing
            // other settings use the overload that takes options.
            return await TakePhoto(new StoreCameraMediaOptions
            {
                PhotoSize = PhotoSize.Medium,
                CompressionQuality = 80
            });
        }

        /// <summary>
        /// Returns true in every case, so callers go on to the media call even after a denial; the
        /// toasts are the only visible effect of a refusal.
        /// </summary>
        private async Task<bool> CheckPermissions(bool includeGallery = false)
        {
            var cameraStatus =
                await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Camera);
            var storageStatus =
                await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage);
			// Stays Unknown when includeGallery is false, and the gallery toast below is skipped
			// in that case.
			var galleryStatus = PermissionStatus.Unknown;
			if (includeGallery)
			{
				galleryStatus = await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Photos);
			}

			// Camera and storage are requested together only if either is not granted; Photos is
			// requested only inside this branch, so it is asked for only when camera or storage
			// was missing.
			if (cameraStatus != PermissionStatus.Granted || storageStatus != PermissionStatus.Granted)
			{
				var results =
					await
						CrossPermissions.Current.RequestPermissionsAsync(Permission.Camera,
																		 Permission.Storage);
				cameraStatus = results[Permission.Camera];
				storageStatus = results[Permission.Storage];
				if (includeGallery)
				{
					galleryStatus = (await CrossPermissions.Current.RequestPermissionsAsync(Permission.Photos))[Permission.Photos];
				}
			}

			if (cameraStatus != PermissionStatus.Granted || storageStatus != PermissionStatus.Granted)
			{
				UserDialogs.Instance.Toast($"Permissions Denied. Unable to take photos. {cameraStatus.ToString()}, {storageStatus.ToString()}");
			}

			if (includeGallery && galleryStatus != PermissionStatus.Granted)
			{
				UserDialogs.Instance.Toast($"Permissions Denied. Unable to pick photos. {cameraStatus.ToString()}, {storageStatus.ToString()}");
			}

			return true;
		}

		public async Task<MediaFile> PickPhoto()
        {
            return await PickPhoto(new PickMediaOptions
            {
                PhotoSize = PhotoSize.Medium,
                CompressionQuality = 80
            });
        }

        public async Task<MediaFile> TakeVideo()
        {
            try
            {
                await CheckPermissions();
                // The recording uses the current VideoCompression and VideoQuality, with a desired
                // length of 30 seconds.
                return
                    await
                            CrossMedia.Current.TakeVideoAsync(new StoreVideoOptions
                            {
                                CompressionQuality = VideoCompression,
                                Quality = VideoQuality,
                                DesiredLength = TimeSpan.FromSeconds(30)
                            })
                                    .ContinueWith(t =>
                                    {
                                        // A faulted or canceled recording becomes null here, so
                                        // awaiting it never throws; the catch below handles
                                        // exceptions raised before this task completes.
                                        if (t.IsFaulted || t.IsCanceled)
                                        {
                                            return null;
                                        }
                                        else
                                        {
                                            return t.Result;
                                        }

                                    }, _scheduler);
            }
            catch (Exception e)
            {
                UserDialogs.Instance.Toast($"Could not Take photo {e.Message}");
            }

            return null;

        }

        /// <summary>
        /// Same flow as TakeVideo: check permissions, capture with the given options, and map
        /// failure or cancellation to null.
        /// </summary>
        public async Task<MediaFile> TakePhoto(StoreCameraMediaOptions options)
        {
            try
            {
				await CheckPermissions();
				return
                    await
                            CrossMedia.Current.TakePhotoAsync(options)
                                    .ContinueWith(t =>
                                    {
                                        if (t.IsFaulted || t.IsCanceled)
                                        {
                                            return null;
                                        }
                                        else
                                        {
                                            return t.Result;
                                        }

                                    }, _scheduler);
            }
            catch (Exception e)
            {
                UserDialogs.Instance.Toast($"Could not Take photo {e.Message}");
            }

            return null;
        }

        public async Task<MediaFile> PickPhoto(PickMediaOptions options)
        {
            try
            {
                // Passing true also checks the Photos permission and adds a gallery toast when it
                // is not granted.
                await CheckPermissions(true);
                return
                    await
                            CrossMedia.Current.PickPhotoAsync(options)
                                    .ContinueWith(t =>
                                    {
                                        if (t.IsFaulted || t.IsCanceled)
                                        {
                                            return null;
                                        }
                                        else
                                        {
                                            return t.Result;
                                        }

                                    }, _scheduler);
            }
            catch (Exception e)
            {
				UserDialogs.Instance.Toast($"Could not Pick photo {e.Message}");
			}

            return null;
        }
    }
}
