/*
 * These tests check the Jce serializer and the request packaging built on it. Sample writes one
 * field of each kind the runtime supports, NewSample fills it with edge values, and the encoded
 * bytes are round-tripped through hex and re-encoded to the same bytes. ProtocolPackage is checked
 * from packing a request through to unpacking a response into the reply type chosen by the
 * request. The error paths show that absent optional tags keep their defaults, that absent
 * required tags throw, and that bad or short input reaches callers as null or false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using caltetra;
using Wup;
using Wup.Jce;
using Xunit;

namespace Caltetra.Tests
{
    public class JceTests
    {
        // Every field kind the runtime writes, including tag 15, the first two-byte head. Tags 0-2
        // line up with VRCategoryInfo, so the same bytes also serve as a newer peer's unknown tags.
        public sealed class Sample : JceStruct
        {
            public int i; public string s = ""; public short sh; public bool b; public byte by;
            public long l; public float f; public string longS = "";
            public VRCategoryInfo nested; public List<VRCategoryInfo> list;
            public Dictionary<int, string> map; public List<byte> bytes; public List<int> ints;
            public int big;

            public override void WriteTo(JceOutputStream _os)
            {
                // Tags 0 to 12 are written in order, and 13 and 14 are skipped before big is
                // written at 15.
                _os.Write(i, 0); _os.Write(s, 1); _os.Write(sh, 2); _os.Write(b, 3); _os.Write(by, 4);
                _os.Write(l, 5); _os.Write(f, 6); _os.Write(longS, 7); _os.Write(nested, 8);
                _os.Write(list, 9); _os.Write((IDictionary)map, 10); _os.Write(bytes, 11);
                _os.Write(ints, 12); _os.Write(big, 15);
            }

            public override void ReadFrom(JceInputStream _is)
            {
                // Only tag 0 is required. Each optional read is given the field's current value,
                // which stays when the tag is absent.
                i = _is.Read(i, 0, true); s = _is.Read(s, 1, false); sh = _is.Read(sh, 2, false);
                b = _is.Read(b, 3, false); by = _is.Read(by, 4, false); l = _is.Read(l, 5, false);
                f = _is.Read(f, 6, false); longS = _is.Read(longS, 7, false);
                nested = (VRCategoryInfo)_is.Read(nested, 8, false);
                list = (List<VRCategoryInfo>)_is.Read(list, 9, false);
                map = (Dictionary<int, string>)_is.Read(map, 10, false);
                bytes = (List<byte>)_is.Read(bytes, 11, false);
                ints = (List<int>)_is.Read(ints, 12, false); big = _is.Read(big, 15, false);
            }
        }

        static Sample NewSample(int id)
        {
            // The values are chosen for edges: a non-ASCII string, a negative short, a byte above
            // 127, a long past 32 bits, a 300-char string longer than one length byte can count, a
            // map with a negative key and an empty value, and the int extremes.
            return new Sample
            {
                i = id, s = "名字", sh = -300, b = true, by = 200, l = 1L << 40, f = 1.5f,
                longS = new string('x', 300),
                nested = new VRCategoryInfo { iId = 70000, sName = "n", eType = 2 },
                list = new List<VRCategoryInfo> { new VRCategoryInfo { iId = 1 }, new VRCategoryInfo { sName = "z" } },
                map = new Dictionary<int, string> { { 1, "a" }, { -5, "" } },
                bytes = new List<byte> { 0, 1, 255 }, ints = new List<int> { 0, -1, int.MaxValue },
                big = int.MinValue,
            };
        }

        /// <summary>
        /// Writes the list as tag 0 of a fresh stream and returns the bytes as hex, the shape the
        /// list readers below take.
        /// </summary>
        static string ListHex(IList list)
        {
            JceOutputStream os = new JceOutputStream();
            os.Write(list, 0);
            return HexUtil.bytes2HexStr(os.toByteArray());
        }

        [Fact]
        public void JceUtils_RoundTripsStructsAndListsThroughHex()
        {
            // Pins the exact encoding of a small struct, so any change to the byte format fails
            // here.
            Assert.Equal("0C16016121012C", HexUtil.bytes2HexStr(JceUtils.CreateJceReq2Bytes(
                new VRCategoryInfo { iId = 0, sName = "a", eType = 300 })));

            byte[] bytes = JceUtils.CreateJceReq2Bytes(NewSample(42));
            Sample back = new Sample();
            // The bytes go through hex and back before decoding, so the hex helpers are
            // round-tripped as well.
            Assert.True(JceUtils.CreateResp2JceStruct(back, HexUtil.hexStr2Bytes(HexUtil.bytes2HexStr(bytes))));
            // Re-encoding what was decoded gives the original bytes back, so no field is lost or
            // altered.
            Assert.Equal(bytes, JceUtils.CreateJceReq2Bytes(back));
            Assert.Equal(new object[] { 42, "名字", (short)-300, true, (byte)200, 1L << 40, 1.5f, 300, 70000, "z", "a", 255, int.MaxValue, int.MinValue },
                new object[] { back.i, back.s, back.sh, back.b, back.by, back.l, back.f, back.longS.Length, back.nested.iId,
                    back.list[1].sName, back.map[1], (int)back.bytes[2], back.ints[2], back.big });

            List<VRVideo> videos = new List<VRVideo> { new VRVideo { iId = 1, sName = "v1", iPlayed = 9 }, new VRVideo { iId = 2, sPreviewPicSmUrl = "u" } };
            // The second video has only its id and one URL set, so the other fields round-trip as
            // defaults.
            List<VRVideo> got = JceUtils.Bytes2JceList<VRVideo>(HexUtil.hexStr2Bytes(ListHex(videos)));
            Assert.Equal(new object[] { 2, 1, "v1", 9, 2, "u" },
                new object[] { got.Count, got[0].iId, got[0].sName, got[0].iPlayed, got[1].iId, got[1].sPreviewPicSmUrl });
            Assert.Equal(new List<string> { "a", "b" }, JceUtils.Bytes2StringList(HexUtil.hexStr2Bytes(ListHex(new List<string> { "a", "b" }))));
        }

        [Fact]
        public void ProtocolPackage_PacksRequestAndUnpacksResponseIntoRspType()
        {
            CommitVideoLikeReq req = new CommitVideoLikeReq { vVideoId = new List<int> { 5, 6 } };
            byte[] packed = ProtocolPackage.PackageRequest(req);
            // The packet must start with 1, 0, 0, 0 and then its own total length. Checking the
            // length as a single byte holds only while the packet is under 256 bytes.
            Assert.Equal(new byte[] { 1, 0, 0, 0, (byte)packed.Length }, packed.Take(5).ToArray());

            Request request = new Request();
            // What follows the five header bytes decodes as a Request whose body is the encoded
            // request.
            Assert.True(JceUtils.CreateResp2JceStruct(request, packed.Skip(5).ToArray()));
            Assert.Equal((int)JceCmd.CommitVideoLike, request.head.cmdId);
            CommitVideoLikeReq body = new CommitVideoLikeReq();
            Assert.True(JceUtils.CreateResp2JceStruct(body, request.body));
            Assert.Equal(req.vVideoId, body.vVideoId);

            Response response = new Response
            {
                head = new RspHead { requestId = request.head.requestId, cmdId = request.head.cmdId, ret = -1 },
                body = new List<byte>(JceUtils.CreateJceReq2Bytes(new CommitVideoLikeRsp { eRet = 3, vVideoId = new List<int> { 5 } })),
            };
            Response unpacked = ProtocolPackage.UnpackageResponse(JceUtils.CreateJceReq2Bytes(response));
            // A negative ret is kept as it is, not turned into a failed unpack.
            Assert.Equal(-1, unpacked.head.ret);
            // The reply is decoded as CommitVideoLikeRsp because of the type of the request passed
            // in.
            CommitVideoLikeRsp rsp = Assert.IsType<CommitVideoLikeRsp>(ProtocolPackage.UnpackageJceResponse(req, unpacked.body.ToArray()));
            Assert.Equal(3, rsp.eRet);
            Assert.Equal(new List<int> { 5 }, rsp.vVideoId);
        }

        [Fact]
        public void ErrorPaths()
        {
            // Absent optional tags keep the defaults; only tag 0 is present.
            JceOutputStream os = new JceOutputStream();
            os.Write(7, 0);
            VideoDetail detail = new VideoDetail();
            Assert.True(JceUtils.CreateResp2JceStruct(detail, os.toByteArray()));
            // With only tag 0 present, every other field keeps the default it was constructed
            // with.
            Assert.Equal(new object[] { 7, 1, true, null, "" },
                new object[] { detail.iId, detail.iVideoVRType, detail.bBrandNone, detail.stVideoSource, detail.sName });

            // Absent required tags throw: directly, and as null from the Response unpacker.
            Assert.Throws<JceDecodeException>(() => new JceInputStream(os.toByteArray()).Read(0, 1, true));
            Response noBody = new Response { head = new RspHead() };
            // A Response with a head but no body unpacks to null.
            Assert.Null(ProtocolPackage.UnpackageResponse(JceUtils.CreateJceReq2Bytes(noBody)));

            // Unknown tags of every kind (inside list elements and past the last known tag) are skipped.
            List<VRCategoryInfo> cats = JceUtils.Bytes2JceList<VRCategoryInfo>(HexUtil.hexStr2Bytes(ListHex(new List<Sample> { NewSample(1), NewSample(2) })));
            Assert.Equal(new object[] { 2, 1, "名字", -300, 2 }, new object[] { cats.Count, cats[0].iId, cats[0].sName, cats[0].eType, cats[1].iId });

            // Bad bytes give the callers' null/false.
            byte[] truncated = HexUtil.hexStr2Bytes(ListHex(new List<Sample> { NewSample(1) })).Take(40).ToArray();
            Assert.Null(JceUtils.Bytes2JceList<VRCategoryInfo>(truncated));
            Assert.False(JceUtils.CreateResp2JceStruct(new VRVideo(), new byte[] { 0x16, 0x09, 0x61 }));
            Assert.False(JceUtils.CreateResp2JceStruct(new VRVideo(), new byte[0]));
            Assert.Null(JceUtils.Bytes2StringList(new byte[0]));
            Assert.Null(ProtocolPackage.UnpackageResponse(new byte[] { 1, 2, 3 }));
            // Two bytes that do not form a reply give null rather than an exception.
            Assert.Null(ProtocolPackage.UnpackageJceResponse(new CommitVideoLikeReq(), new byte[] { 0x0A, 0x0A }));
        }
    }
}
