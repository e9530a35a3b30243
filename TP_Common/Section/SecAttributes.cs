/*
 * Names the property fields of two kinds of section as the ISecAttributes and LSecAttributes
 * enums, and pairs each member with a display string in a static dictionary. Each dictionary has
 * one entry per member, 19 and 27 entries. Every string equals the member's own name, so a lookup
 * gives the same text as ToString.
 */
using System.Collections.Generic;

namespace TP_Common.Section
{
    public class SecAttributes
    {
        /// <summary>
        /// Members take default values from 0 in listed order, so H is 0 and Iw is 18.
        /// </summary>
        public enum ISecAttributes
        {
            H,
            b,
            tf,
            tw,
            r,
            G,
            Ax,
            d,
            Iy,
            Wely,
            Wply,
            i_y,
            Avz,
            Iz,
            Welz,
            Wplz,
            i_z,
            It,
            Iw
        }

        /// <summary>
        /// Names shared with ISecAttributes have different integer values here: Iy is 15 here and 8
        /// there. Converting between the two enums must therefore go by name, not by cast.
        /// </summary>
        public enum LSecAttributes
        {
            H,
            b,
            t,
            r1,
            r2,
            r3,
            G,
            A,
            zs,
            ys,
            v1,
            v2,
            u1,
            u2,
            u3,
            Iy,
            Wely,
            i_y,
            Iz,
            Welz,
            i_z,
            Iu,
            i_u,
            Iv,
            i_v,
            Iyz,
            a2
        }

        /// <summary>
        /// Looking up a member that has no entry makes the indexer throw KeyNotFoundException, so
        /// each new enum member needs a matching entry here.
        /// </summary>
        public static Dictionary<ISecAttributes, string> ISecAttrNames = new Dictionary<ISecAttributes, string>
        {
            { ISecAttributes.H, "H" },
            { ISecAttributes.b, "b" },
            { ISecAttributes.tf, "tf" },
            { ISecAttributes.tw, "tw" },
            { ISecAttributes.r, "r" },
            { ISecAttributes.G, "G" },
            { ISecAttributes.Ax, "Ax" },
            { ISecAttributes.d, "d" },
            { ISecAttributes.Iy, "Iy" },
            { ISecAttributes.Wely, "Wely" },
            { ISecAttributes.Wply, "Wply" },
            { ISecAttributes.i_y, "i_y" },
            { ISecAttributes.Avz, "Avz" },
            { ISecAttributes.Iz, "Iz" },
            { ISecAttributes.Welz, "Welz" },
            { ISecAttributes.Wplz, "Wplz" },
            { ISecAttributes.i_z, "i_z" },
            { ISecAttributes.It, "It" },
            { ISecAttributes.Iw, "Iw" },
        };

        /// <summary>
        /// Entries are written with A first, unlike its place after G in the enum. Code that needs
        /// enum order should walk the enum, because Dictionary does not define its enumeration
        /// order.
        /// </summary>
        public static Dictionary<LSecAttributes, string> LSecAttrNames = new Dictionary<LSecAttributes, string>
        {
            { LSecAttributes.A, "A" },
            { LSecAttributes.H, "H" },
            { LSecAttributes.t, "t" },
            { LSecAttributes.b, "b" },
            { LSecAttributes.r1, "r1" },
            { LSecAttributes.r2, "r2" },
            { LSecAttributes.r3, "r3" },
            { LSecAttributes.G, "G" },
            { LSecAttributes.zs, "zs" },
            { LSecAttributes.ys, "ys" },
            { LSecAttributes.v1, "v1" },
            { LSecAttributes.v2, "v2" },
            { LSecAttributes.u1, "u1" },
            { LSecAttributes.u2, "u2" },
            { LSecAttributes.u3, "u3" },
            { LSecAttributes.Iy, "Iy" },
            { LSecAttributes.Wely, "Wely" },
            { LSecAttributes.i_y, "i_y" },
            { LSecAttributes.Iz, "Iz" },
            { LSecAttributes.Welz, "Welz" },
            { LSecAttributes.i_z, "i_z" },
            { LSecAttributes.Iu, "Iu" },
            { LSecAttributes.i_u, "i_u" },
            { LSecAttributes.Iv, "Iv" },
            { LSecAttributes.i_v, "i_v" },
            { LSecAttributes.Iyz, "Iyz" },
            { LSecAttributes.a2, "a2" },
        };
    }
}
