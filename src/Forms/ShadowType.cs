/*
 * Enumerates three shadow choices: None, Flat and DropShadow.
 */
namespace MetroFramework.Forms {

    public enum ShadowType {
        /// <summary>
        /// Value zero, so it is the default.
        /// </summary>
        None,
        Flat,
        DropShadow
    }

}
